/*
 * Holds one line of an operation time recording adjustment, shaped like
 * OperationTimeRecordingLines. It has base and related document links, operation and resource
 * codes, start and end split into date and time, effort, costs, quantities, dimension codes,
 * closing flags, and contained employee and reason lists. It adds U_BaseType and the read-only
 * U_MORDocNum, U_MORLineNum and U_MORDocEntry, and it has no Object or LogInst fields. Clone is
 * shallow and shares both child lists.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment
{
	public class OperationTimeRecordingAdjustmentLines : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		public int? U_BaseEntry { get; set; }

		/// <summary>
		/// U_BaseDocNum is typed int? here, not string as in the time recording line.
		/// </summary>
		public int? U_BaseDocNum { get; set; }

		public string U_BaseType { get; set; }

		public int? U_BaseLineNum { get; set; }

		public string U_RelatedType { get; set; }

		public int? U_RelatedEntry { get; set; }

		public int? U_RelatedLine { get; set; }

		[ReadOnly(true)]
		public string U_OprCode { get; set; }

		[ReadOnly(true)]
		public string U_RscCode { get; set; }

		[ReadOnly(true)]
		public string U_MORDocNum { get; set; }

		[ReadOnly(true)]
		public int U_MORLineNum { get; set; }

		[ReadOnly(true)]
		public int U_MORDocEntry { get; set; }

		/// <summary>
		/// U_TimeType is read-only and non-nullable here, whereas the time recording line has a
		/// settable RecordingTimeType?. An unset value reads as the enum's default.
		/// </summary>
		[ReadOnly(true)]
		public RecordingTimeType U_TimeType { get; set; }

		public DateTime? U_StartDate { get; set; }

		public DateTime? U_StartTime { get; set; }

		public DateTime? U_EndDate { get; set; }

		public DateTime? U_EndTime { get; set; }

		[ReadOnly(true)]
		public TimeSpan U_Effort { get; set; }

		public TimeSpan? U_WorkingHours { get; set; }

		public int? U_NrOfResources { get; set; }

		[ReadOnly(true)]
		public int U_TargetEntry { get; set; }

		[ReadOnly(true)]
		public int U_TargetLieNum { get; set; }

		public string U_Remarks { get; set; }

		public string U_AcctCode { get; set; }

		[ReadOnly(true)]
		public Double U_TimeCost { get; set; }

		[ReadOnly(true)]
		public Double U_FixedCost { get; set; }

		[ReadOnly(true)]
		public Double U_VariableCost { get; set; }

		public Double? U_ReceiptedQty { get; set; }

		public string U_Project { get; set; }

		public string U_OcrCode { get; set; }

		public string U_OcrCode2 { get; set; }

		public string U_OcrCode3 { get; set; }

		public string U_OcrCode4 { get; set; }

		public string U_OcrCode5 { get; set; }

		public Double? U_ScrapQty { get; set; }

		public Double? U_ReworkQty { get; set; }

		/// <summary>
		/// U_Yield is read-only, and as a non-nullable Double it holds 0 until filled, never null.
		/// </summary>
		[ReadOnly(true)]
		public Double U_Yield { get; set; }

		public Double? U_NetQty { get; set; }

		public YesNoType? U_CloseTask { get; set; }

		[ReadOnly(true)]
		public YesNoType U_Closed { get; set; }

		public YesNoType? U_IsCleared { get; set; }

		[Contained]
		public List<OperationTimeRecordingAdjustmentEmployeesTimeRecordings> EmployeeTimeRecords { get; set; }

		[Contained]
		public List<OperationTimeRecordingAdjustmentReasons> Reasons { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingAdjustmentLines Clone()
		{
			return (OperationTimeRecordingAdjustmentLines)base.MemberwiseClone();
		}
	}
}
