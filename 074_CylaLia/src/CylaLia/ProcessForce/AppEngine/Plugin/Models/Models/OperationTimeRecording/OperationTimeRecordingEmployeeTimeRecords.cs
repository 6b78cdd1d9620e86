/*
 * Holds one employee time entry under a time recording line: an employee id, a team code, and a
 * start and an end. Each of the start and end is split into separate date and time values. The
 * entry is keyed by read-only U_LineNum, and Clone is shallow.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording
{
	public class OperationTimeRecordingEmployeeTimeRecords : AppEngineUdo, ICloneable
	{
		public int? U_EmplID { get; set; }

		/// <summary>
		/// The start is spread over U_DateFrom and U_TimeFrom, and the end over U_DateTo and
		/// U_TimeTo. Each of these four fields may be null on its own.
		/// </summary>
		public DateTime? U_DateFrom { get; set; }

		public DateTime? U_TimeFrom { get; set; }

		public DateTime? U_DateTo { get; set; }

		public DateTime? U_TimeTo { get; set; }

		public string U_TeamCode { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingEmployeeTimeRecords Clone()
		{
			return (OperationTimeRecordingEmployeeTimeRecords)base.MemberwiseClone();
		}
	}
}
