/*
 * Holds one scrap line of a bill of materials, keyed by U_LineNum in the parent's Scraps
 * collection. Unlike the item and co-product lines, it also carries ReadOnly Code, Object and
 * LogInst fields and a nullable ScrapType. Entered values are nullable, the result fields are
 * ReadOnly non-nullable doubles, and Clone gives a copy with no shared mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    /// Represents a child of the BillOfMaterial. Bill Of Materials' Scraps
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialScraps : AppEngineUdo, ICloneable
    {
        #region []

        /// <summary>
        /// Code is ReadOnly here but is not the key; U_LineNum below is the key, so as far as this
        /// class is concerned two scrap lines may share a Code value.
        /// </summary>
        [ReadOnly(true)]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public int? U_Sequence { get; set; }

        public string U_ItemCode { get; set; }

        public string U_Description { get; set; }

        public string U_Revision { get; set; }

        public double? U_Factor { get; set; }

        public string U_FactorDescription { get; set; }

        public double? U_Quantity { get; set; }

        [ReadOnly(true)]
        public double U_Result { get; set; }

        [ReadOnly(true)]
        public double U_BatchResult { get; set; }

        public string U_Formula { get; set; }

        public string U_InventoryUoM { get; set; }

        /// <summary>
        /// A nullable ScrapType, so null means no type was chosen.
        /// </summary>
        public ScrapType? U_Type { get; set; }

        public string U_IssueType { get; set; }

        public string U_Remarks { get; set; }

        public string U_WhsCode { get; set; }

        public string U_OcrCode { get; set; }

        public string U_OcrCode2 { get; set; }

        public string U_OcrCode3 { get; set; }

        public string U_OcrCode4 { get; set; }

        public string U_OcrCode5 { get; set; }

        public string U_Project { get; set; }

        public double? U_Yield { get; set; }

        /// <summary>
        /// U_CostPrcnt and U_CostType mirror the co-product line; both are nullable and are set
        /// independently.
        /// </summary>
        public double? U_CostPrcnt { get; set; }

        public CoproductScrapCostType? U_CostType { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialScraps Clone()
        {
            return (BillOfMaterialScraps)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
