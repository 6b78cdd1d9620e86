/*
 * Holds one row of the FilterResources list contained in BulkChangeScenario: a single resource
 * code keyed by the read-only U_LineNum, with both Clone methods returning the same shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeScenarioFilterProdProcResources : AppEngineUdo, ICloneable
	{
		public string U_RscCode { get; set; }
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }


		object ICloneable.Clone()
		{
			return (BulkChangeScenarioFilterProdProcResources)this.MemberwiseClone();
		}
		public BulkChangeScenarioFilterProdProcResources Clone()
		{
			return (BulkChangeScenarioFilterProdProcResources)this.MemberwiseClone();
		}
	}
}
