/*
 * Holds one row of the BOMs list contained in BulkChangeScenario, keyed by the read-only
 * U_LineNum; the nullable enum and string properties stay null until set, and Clone returns a
 * shallow copy of the row.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeBOMs : AppEngineUdo, ICloneable
	{
		public string U_BOMCode { get; set; }

		public string U_ItemCode { get; set; }

		public string U_Revision { get; set; }

		public Enums.YesNoType? U_Selected { get; set; }

		public Enums.YesNoType? U_NewRevision { get; set; }

		public string U_NewRevCode { get; set; }

		public Enums.RevisionStatus? U_NewRevStatus { get; set; }
		/// <summary>
		/// Key of the row within the parent's BOMs list; non-nullable, so it reads 0 when never
		/// assigned.
		/// </summary>
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeBOMs)this.MemberwiseClone();
		}
		public BulkChangeBOMs Clone()
		{
			return (BulkChangeBOMs)this.MemberwiseClone();
		}
	}
}
