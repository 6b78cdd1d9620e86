/*
 * Holds one employee entry under an adjustment line, with only an employee id and a team code,
 * keyed by read-only U_LineNum. Unlike OperationTimeRecordingEmployeeTimeRecords, it carries no
 * date or time fields. Clone is shallow.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecordingAdjustment
{
	public class OperationTimeRecordingAdjustmentEmployeesTimeRecordings : AppEngineUdo, ICloneable
	{
		public int? U_EmplID { get; set; }

		public string U_TeamCode { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingAdjustmentEmployeesTimeRecordings Clone()
		{
			return (OperationTimeRecordingAdjustmentEmployeesTimeRecordings)base.MemberwiseClone();
		}
	}
}
