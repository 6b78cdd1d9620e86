/*
 * Holds one row of a capacity calendar's Resources list: a required calendar code, a resource code
 * and remarks, keyed by the read-only U_LineNum; Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar
{
	public class CapacityCalendarResources : AppEngineUdo, ICloneable
	{
		[Required]
		public string U_CalCode { get; set; }

		public string U_RscCode { get; set; }
		/// <summary>
		/// Read-only and non-nullable, so it reads 0 when never assigned.
		/// </summary>
		[ReadOnly(true)]
		public int LogInst { get; set; }

		public string U_RscRemarks { get; set; }
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (CapacityCalendarResources)this.MemberwiseClone();
		}
		public CapacityCalendarResources Clone()
		{
			return (CapacityCalendarResources)this.MemberwiseClone();
		}
	}
}
