/*
 * Holds one row of a calendar template's Holidays list: a nullable date, remarks and the template
 * code, keyed by the read-only U_LineNum; Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate
{
	public class CalendarTemplateHolidays : AppEngineUdo, ICloneable
	{
		public DateTime? U_Date { get; set; }

		public string U_Remarks { get; set; }

		public string U_TemplateCode { get; set; }
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return (CalendarTemplateHolidays)this.MemberwiseClone();
		}
		public CalendarTemplateHolidays Clone()
		{
			return (CalendarTemplateHolidays)this.MemberwiseClone();
		}
	}
}
