/*
 * Holds one row of the Operations list contained in BulkChangeScenario, linking a routing code and
 * an operation code to a base line and BOM through the U_BC-prefixed fields. Editable fields are
 * nullable, so null means not set. U_RtgOprCode, U_HasRelations and U_LineNum are non-nullable and
 * read-only. Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeOperations : AppEngineUdo, ICloneable
	{
        public int? U_BCBaseLineNum { get; set; }

        public string U_BCBOMCode { get; set; }

        public string U_BCBOMItemCode { get; set; }

        public string U_BCBOMRevision { get; set; }

        public string U_BCNewOprCode { get; set; }

        public string U_BCChangedFields { get; set; }

        public Enums.YesNoType? U_BCSelected { get; set; }

        public Enums.YesNoType? U_BCIsNew { get; set; }

        public Enums.YesNoType? U_BCToDelete { get; set; }

        public string U_RtgCode { get; set; }
		/// <summary>
		/// Read-only and non-nullable, unlike U_RtgOprCode in the resource rows; holds 0 when never
		/// assigned.
		/// </summary>
		[ReadOnly(true)]
		public int U_RtgOprCode { get; set; }

		public string U_OprCode { get; set; }

		public int? U_OprSequence { get; set; }

		public int? U_OprOverlayId { get; set; }

		public string U_OprOverlayCode { get; set; }

		public double? U_OprOverlayQty { get; set; }

		public string U_Remarks { get; set; }

		public Enums.YesNoType? U_IgnoreYield { get; set; }
        /// <summary>
        /// Non-nullable read-only enum: when never assigned it holds the enum's zero value, not
        /// null.
        /// </summary>
        [ReadOnly(true)]
        public Enums.YesNoType U_HasRelations { get; set; }

        public string U_TestProtocolNo { get; set; }

		public Enums.YesNoType? U_QCActive { get; set; }

		public Enums.YesNoType? U_ForceExecOrder { get; set; }

		public Enums.OperationRelationType? U_RelationType { get; set; }
		/// <summary>
		/// Key of the row within the parent's Operations list.
		/// </summary>
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeOperations)this.MemberwiseClone();
		}
		public BulkChangeOperations Clone()
		{
			return (BulkChangeOperations)this.MemberwiseClone();
		}
	}
}
