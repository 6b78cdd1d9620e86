/*
 * Holds a calendar template as a root record keyed by the read-only Code. It carries read-only
 * document fields, two version strings, a required U_TemplateCode and a template name. Two
 * [Contained] child lists hold working hours and holidays. Clone returns a shallow copy that
 * shares both lists with the original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CalendarTemplate
{
	public class CalendarTemplate : AppEngineUdo, ICloneable
	{
		[ReadOnly(true), Key]
		public string Code { get; set; }

		[ReadOnly(true)]
		public string Name { get; set; }

		[ReadOnly(true)]
		public int DocEntry { get; set; }

		[ReadOnly(true)]
		public string Object { get; set; }

		[ReadOnly(true)]
		public int LogInst { get; set; }

		[ReadOnly(true)]
		public int UserSign { get; set; }
	
		public string U_PFVersion { get; set; }

		public string U_PFDBVersion { get; set; }

		/// <summary>
		/// Marked required for validation; rows in WorkingHours and Holidays carry their own
		/// U_TemplateCode field alongside this one.
		/// </summary>
		[Required]
		public string U_TemplateCode { get; set; }
	
		public string U_TemplateName { get; set; }

		[Contained]
		public List<CalendarTemplateWorkingHours> WorkingHours { get; set; }

		[Contained]
		public List<CalendarTemplateHolidays> Holidays { get; set; }


		object ICloneable.Clone()
		{
			return (CalendarTemplate)this.MemberwiseClone();
		}
		public CalendarTemplate Clone()
		{
			return (CalendarTemplate)this.MemberwiseClone();
		}
	}
}
