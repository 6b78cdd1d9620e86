/*
 * Holds one co-product line of a bill of materials, keyed by U_LineNum within its parent. Editable
 * inputs such as U_Factor, U_Quantity and U_Formula are nullable or strings. U_Result,
 * U_BatchResult and DS_ItemName are ReadOnly for consumers. Every member is a string or a value
 * type, so Clone gives a copy that shares no mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    ///  Represents a child of the BillOfMaterial. Bill Of Materials' CoProducts
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialCoProducts : AppEngineUdo, ICloneable
    {
        #region []

        public int? U_Sequence { get; set; }

        public string U_ItemCode { get; set; }

        public string U_Description { get; set; }

        public string U_Revision { get; set; }

        public double? U_Factor { get; set; }

        public string U_FactorDescription { get; set; }

        public double? U_Quantity { get; set; }

        /// <summary>
        /// U_Result and U_BatchResult are non-nullable doubles, so an unset value reads as 0 rather
        /// than null, unlike the nullable inputs above.
        /// </summary>
        [ReadOnly(true)]
        public double U_Result { get; set; }

        [ReadOnly(true)]
        public double U_BatchResult { get; set; }

        public string U_Formula { get; set; }

        public string U_InventoryUoM { get; set; }

        public string U_IssueType { get; set; }

        public string U_Remarks { get; set; }

        public string U_WhsCode { get; set; }

        public string U_OcrCode { get; set; }

        public string U_OcrCode2 { get; set; }

        public string U_OcrCode3 { get; set; }

        public string U_OcrCode4 { get; set; }

        public string U_OcrCode5 { get; set; }

        public string U_Project { get; set; }

        public double? U_CostPrcnt { get; set; }

        /// <summary>
        /// A nullable enum, so null means no cost type was chosen; U_CostPrcnt beside it is
        /// nullable in the same way and is set independently.
        /// </summary>
        public CoproductScrapCostType? U_CostType { get; set; }

        [ReadOnly(true)]
        public string DS_ItemName { get; set; }

        public double? U_Yield { get; set; }

        /// <summary>
        /// Key of this line inside the parent's contained CoProducts collection; an unassigned line
        /// keeps 0.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialCoProducts Clone()
        {
            return (BillOfMaterialCoProducts)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
