/*
 * Holds one line of an operation time recording. It links a base document and a related document,
 * the operation and resource, a time type, and start and end values split into date and time. It
 * also holds effort, working hours, three costs, quantities, dimension codes, closing flags, and
 * contained EmployeeTimeRecords and Reasons lists. Read-only values such as U_Effort, the costs
 * and U_Yield are non-nullable and read 0 or TimeSpan.Zero until filled. Settable numbers, dates
 * and flags are nullable. Clone is shallow and shares both child lists.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording
{
	public class OperationTimeRecordingLines : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		public string Object { get; set; }

		[ReadOnly(true)]
		public int LogInst { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		public int? U_BaseEntry { get; set; }

		/// <summary>
		/// U_BaseDocNum is a string here but an int? in OperationTimeRecordingAdjustmentLines, so a
		/// value copied between the two needs converting.
		/// </summary>
		public string U_BaseDocNum { get; set; }

		public int? U_BaseLineNum { get; set; }

		public string U_RelatedType { get; set; }

		public int? U_RelatedEntry { get; set; }

		public int? U_RelatedLine { get; set; }

		[ReadOnly(true)]
		public string U_OprCode { get; set; }

		[ReadOnly(true)]
		public string U_RscCode { get; set; }

		public RecordingTimeType? U_TimeType { get; set; }

		public DateTime? U_StartDate { get; set; }

		public DateTime? U_StartTime { get; set; }

		public DateTime? U_EndDate { get; set; }

		public DateTime? U_EndTime { get; set; }

		/// <summary>
		/// U_Effort is a read-only, non-nullable TimeSpan, while U_WorkingHours is a settable
		/// TimeSpan?. An unset U_Effort therefore reads as TimeSpan.Zero rather than null.
		/// </summary>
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
		public double U_TimeCost { get; set; }

		[ReadOnly(true)]
		public double U_FixedCost { get; set; }

		[ReadOnly(true)]
		public double U_VariableCost { get; set; }

		public double? U_ReceiptedQty { get; set; }

		public string U_Project { get; set; }

		public string U_OcrCode { get; set; }

		public string U_OcrCode2 { get; set; }

		public string U_OcrCode3 { get; set; }

		public string U_OcrCode4 { get; set; }

		public string U_OcrCode5 { get; set; }

		public double? U_ScrapQty { get; set; }

		public double? U_ReworkQty { get; set; }

		[ReadOnly(true)]
		public double U_Yield { get; set; }

		public double? U_NetQty { get; set; }

		public YesNoType? U_CloseTask { get; set; }

		[ReadOnly(true)]
		public YesNoType U_Closed { get; set; }

		public YesNoType? U_IsCleared { get; set; }

		[Contained]
		public List<OperationTimeRecordingEmployeeTimeRecords> EmployeeTimeRecords { get; set; }

		[Contained]
		public List<OperationTimeRecordingReasons> Reasons { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingLines Clone()
		{
			return (OperationTimeRecordingLines)base.MemberwiseClone();
		}
	}
}
