/*
 * Holds one row of the FilterProperties list contained in BulkChangeScenario, pairing a property
 * code with a nullable U_Selected flag under the read-only key U_LineNum; both Clone methods
 * return the same shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeScenarioFilterProperties : AppEngineUdo, ICloneable
	{
		public string U_PropertyCode { get; set; }

		public Enums.YesNoType? U_Selected { get; set; }
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeScenarioFilterProperties)this.MemberwiseClone();
		}
		public BulkChangeScenarioFilterProperties Clone()
		{
			return (BulkChangeScenarioFilterProperties)this.MemberwiseClone();
		}
	}
}
