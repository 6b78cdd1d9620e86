/*
 * Holds the header of an operation time recording, keyed by an int DocEntry. It carries numbering,
 * status, dates, posting and journal fields, and a contained list of OperationTimeRecordingLines.
 * Settable fields are strings or nullable types. Read-only value fields such as U_Closed,
 * U_Backflushed and U_TransId are non-nullable, so they read as their defaults until filled. Clone
 * is shallow and shares the Lines list.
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
	public class OperationTimeRecording : AppEngineUdo, ICloneable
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

		public string U_Remarks { get; set; }

		public string U_Ref2 { get; set; }

		[ReadOnly(true)]
		public YesNoType U_Backflushed { get; set; }

		public DateTime? U_PostingDate { get; set; }

		/// <summary>
		/// U_TransId is a read-only, non-nullable int here, whereas
		/// OperationTimeRecordingAdjustment makes it a settable int?.
		/// </summary>
		[ReadOnly(true)]
		public int U_TransId { get; set; }

		public string U_BaseCode { get; set; }

		public string U_JrnlRemark { get; set; }

		[Contained]
		public List<OperationTimeRecordingLines> Lines { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecording Clone()
		{
			return (OperationTimeRecording)base.MemberwiseClone();
		}
	}
}
