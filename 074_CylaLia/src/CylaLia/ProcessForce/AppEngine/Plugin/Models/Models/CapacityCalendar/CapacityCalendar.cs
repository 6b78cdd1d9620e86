/*
 * Holds a capacity calendar as a root record keyed by the read-only Code. It carries read-only
 * document fields, a required U_CalCode, a name, remarks, and two [Contained] lists of resource
 * rows and period rows. Clone returns a shallow copy whose Resources and Periods are the same list
 * instances as the original's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CapacityCalendar
{
	public class CapacityCalendar : AppEngineUdo, ICloneable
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

		/// <summary>
		/// Each child row in Resources and Periods also marks its own U_CalCode as required.
		/// </summary>
		[Required]
		public string U_CalCode { get; set; }

		public string U_CalName { get; set; }

		public string U_CalRemarks { get; set; }

		[Contained]
		public List<CapacityCalendarResources> Resources { get; set; }

		[Contained]
		public List<CapacityCalendarPeriods> Periods { get; set; }


		object ICloneable.Clone()
		{
			return (CapacityCalendar)this.MemberwiseClone();
		}
		public CapacityCalendar Clone()
		{
			return (CapacityCalendar)this.MemberwiseClone();
		}
	}
}
