/*
 * Holds one row of the Items list contained in BulkChangeScenario: the U_BC-prefixed fields tie
 * the row to a base line and a BOM code, item and revision, while the rest carry the component's
 * quantity, factor, warehouse, price, currency, project and code fields. Most properties are
 * nullable, so null means not set. U_Result and U_BatchResult are the exceptions: non-nullable and
 * read-only. Clone returns a shallow member-by-member copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeItems : AppEngineUdo, ICloneable
	{
		public Enums.ManufacturingComponentType? U_BCComponentType { get; set; }

		public int? U_BCBaseLineNum { get; set; }

		public string U_BCBOMCode { get; set; }

		public string U_BCBOMItemCode { get; set; }

		public string U_BCBOMRevision { get; set; }

		public string U_BCNewItemCode { get; set; }

		public string U_BCNewRevision { get; set; }

		public string U_BCChangedFields { get; set; }

		public Enums.YesNoType? U_BCSelected { get; set; }

		public Enums.YesNoType? U_BCIsNew { get; set; }

		public Enums.YesNoType? U_BCToDelete { get; set; }

		public int? U_Sequence { get; set; }

		public string U_ItemCode { get; set; }

		public string U_Description { get; set; }

		public string U_Revision { get; set; }

		public double? U_Factor { get; set; }

		public string U_FactorDescription { get; set; }

		public double? U_Quantity { get; set; }
		/// <summary>
		/// Non-nullable and read-only, unlike the editable nullable U_Quantity above, so it reads
		/// 0.0 rather than null when no value was set; the same holds for U_BatchResult.
		/// </summary>
		[ReadOnly(true)]
		public double U_Result { get; set; }
		[ReadOnly(true)]
		public double U_BatchResult { get; set; }

		public string U_Formula { get; set; }

		public string U_InventoryUoM { get; set; }

		public double? U_ScrapPercentage { get; set; }

		public string U_IssueType { get; set; }

		public string U_Remarks { get; set; }

		public string U_WhsCode { get; set; }

		public double? U_Price { get; set; }

		public int? U_PriceList { get; set; }

		public string U_Currency { get; set; }

		public string U_OccrCode { get; set; }

		public string U_OcrCode { get; set; }

		public string U_OcrCode2 { get; set; }

		public string U_OcrCode3 { get; set; }

		public string U_OcrCode4 { get; set; }

		public string U_OcrCode5 { get; set; }

		public string U_Project { get; set; }

		public Enums.YesNoType? U_SubRecepitItem { get; set; }

		public double? U_Yield { get; set; }
		/// <summary>
		/// Key of the row within the scenario's Items list; read-only, so it identifies the row
		/// rather than being edited through it.
		/// </summary>
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeItems)this.MemberwiseClone();
		}
		/// <summary>
		/// Typed counterpart of the explicit ICloneable.Clone. Every field declared here is a
		/// string, an int, a double or a nullable value, so the copy shares no mutable state with
		/// the original through these fields.
		/// </summary>
		public BulkChangeItems Clone()
		{
			return (BulkChangeItems)this.MemberwiseClone();
		}
	}
}
