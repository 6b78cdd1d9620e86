/*
 * Holds one row of a capacity calendar's Periods list: a required calendar code, a nullable period
 * code, start and end dates and times as separate nullable DateTime values, and a nullable
 * availability. The row is keyed by the read-only U_LineNum, and Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar
{
	public class CapacityCalendarPeriods : AppEngineUdo, ICloneable
	{
		[Required]
		public string U_CalCode { get; set; }
		public int? U_CalPrdCode { get; set; }
		public DateTime? U_StartDate { get; set; }
		public DateTime? U_StartTime { get; set; }
		public DateTime? U_EndDate { get; set; }
		public DateTime? U_EndTime { get; set; }
		public double? U_Availability { get; set; }
		[ReadOnly(true),Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return (CapacityCalendarPeriods)this.MemberwiseClone();
		}
		public CapacityCalendarPeriods Clone()
		{
			return (CapacityCalendarPeriods)this.MemberwiseClone();
		}
	}
}
