/*
 * Holds one row of a calendar template's WorkingHours list: a day string and a from/to pair stored
 * as nullable DateTime values, keyed by the read-only U_LineNum; Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate
{
	public class CalendarTemplateWorkingHours : AppEngineUdo, ICloneable
	{
		public string U_Day { get; set; }

		public DateTime? U_FromTime { get; set; }

		public DateTime? U_ToTime { get; set; }

		public string U_TemplateCode { get; set; }
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return (CalendarTemplateWorkingHours)this.MemberwiseClone();
		}
		public CalendarTemplateWorkingHours Clone()
		{
			return (CalendarTemplateWorkingHours)this.MemberwiseClone();
		}
	}
}
