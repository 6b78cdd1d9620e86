/*
 * Holds the header of an operation time recording adjustment, keyed by an int DocEntry. It has
 * numbering, status, dates, posting and journal fields, and a contained Lines list. It matches
 * OperationTimeRecording except that it adds read-only U_BaseEntry and U_BaseType, has no
 * U_BaseCode, and makes U_TransId a settable int?. Clone is shallow, so the copy shares the Lines
 * list.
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
	public class OperationTimeRecordingAdjustment : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		[Key]
		public int DocEntry { get; set; }

		[ReadOnly(true)]
		public int DocNum { get; set; }

		[ReadOnly(true)]
		public int Period { get; set; }

		[ReadOnly(true)]
		public int Instance { get; set; }

		public int? Series { get; set; }

		[ReadOnly(true)]
		public string Object { get; set; }

		[ReadOnly(true)]
		public int LogInst { get; set; }

		[ReadOnly(true)]
		public int UserSign { get; set; }

		[ReadOnly(true)]
		public string Status { get; set; }

		public string U_PFVersion { get; set; }

		public string U_PFDBVersion { get; set; }

		public DateTime? U_DocDate { get; set; }

		[ReadOnly(true)]
		public YesNoType U_Closed { get; set; }

		public string U_Ref2 { get; set; }

		/// <summary>
		/// U_BaseEntry is a read-only, non-nullable int, so a new instance reads 0 here until the
		/// value is filled in.
		/// </summary>
		[ReadOnly(true)]
		public int U_BaseEntry { get; set; }

		[ReadOnly(true)]
		public YesNoType U_Backflushed { get; set; }

		[ReadOnly(true)]
		public string U_BaseType { get; set; }

		public string U_Remarks { get; set; }

		public DateTime? U_PostingDate { get; set; }

		public int? U_TransId { get; set; }

		public string U_JrnlRemark { get; set; }

		[Contained]
		public List<OperationTimeRecordingAdjustmentLines> Lines { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingAdjustment Clone()
		{
			return (OperationTimeRecordingAdjustment)base.MemberwiseClone();
		}
	}
}
