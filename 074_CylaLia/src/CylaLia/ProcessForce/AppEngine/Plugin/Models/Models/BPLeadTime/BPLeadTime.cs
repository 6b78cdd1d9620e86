/*
 * Describes one lead-time record as a flat set of settable properties keyed by Code, with
 * U_Priority marked read-only and U_LeadTime marked required; both Clone methods return the same
 * shallow member-by-member copy.
 */
using System;
using System.ComponentModel;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime
{
	public class BPLeadTime : AppEngineUdo, ICloneable
	{
		[Key]
		public string Code { get; set; }

		[ReadOnly(true)]
		public int U_Priority { get; set; }

		public string U_CardCode { get; set; }

		public int? U_TrnspCode { get; set; }

		public string U_Address { get; set; }

		public Enums.YesNoType? U_Active { get; set; }

		public Enums.YesNoType? U_Add { get; set; }
        
		/// <summary>
		/// Being a non-nullable int, this holds 0 until assigned and is never null.
		/// </summary>
		[Required]
		public int U_LeadTime { get; set; }


		object ICloneable.Clone()
		{
			return (BPLeadTime)this.MemberwiseClone();
		}
		public BPLeadTime Clone()
		{
			return (BPLeadTime)this.MemberwiseClone();
		}
	}
}
