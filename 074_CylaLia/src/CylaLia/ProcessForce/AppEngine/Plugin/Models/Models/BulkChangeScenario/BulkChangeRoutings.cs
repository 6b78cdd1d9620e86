/*
 * Holds one row of the Routings list contained in BulkChangeScenario. The U_BC-prefixed fields tie
 * a routing code to a base line and BOM; the rest carry default flags, instructions, a validity
 * range and remarks. U_NextRtgOprCode and U_LineNum are read-only, and Clone returns a shallow
 * copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeRoutings : AppEngineUdo, ICloneable
	{
        public int? U_BCBaseLineNum { get; set; }

        public string U_BCBOMCode { get; set; }

        public string U_BCBOMItemCode { get; set; }

        public string U_BCBOMRevision { get; set; }

        public string U_BCNewRtgCode { get; set; }

        public string U_BCChangedFields { get; set; }

        public Enums.YesNoType? U_BCSelected { get; set; }

        public Enums.YesNoType? U_BCIsNew { get; set; }

        public Enums.YesNoType? U_BCToDelete { get; set; }

        public string U_RtgCode { get; set; }

		public string U_IsDefault { get; set; }

		public string U_IsRollUpDefault { get; set; }
		/// <summary>
		/// Read-only and non-nullable, so it reads 0 when never assigned.
		/// </summary>
		[ReadOnly(true)]
		public int U_NextRtgOprCode { get; set; }

		public string U_TechInstructions { get; set; }

		/// <summary>
		/// Nullable start of the range that U_ValidT closes; null leaves that end unset.
		/// </summary>
		public DateTime? U_ValidF { get; set; }

		public DateTime? U_ValidT { get; set; }

		public string U_Remarks { get; set; }
		/// <summary>
		/// Key of the row within the parent's Routings list.
		/// </summary>
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeRoutings)this.MemberwiseClone();
		}
		public BulkChangeRoutings Clone()
		{
			return (BulkChangeRoutings)this.MemberwiseClone();
		}
	}
}
