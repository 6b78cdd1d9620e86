/*
 * Holds one component line of a bill of materials, keyed by U_LineNum inside the parent's
 * contained Items collection. User-entered fields are nullable or strings, so absent values stay
 * null. U_Result and U_BatchResult are ReadOnly non-nullable doubles that default to 0. Every
 * member is a string or a value type, so Clone yields a copy with no shared mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    ///   Represents a child of the BillOfMaterial. Bill Of Materials' Items
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialItems : AppEngineUdo, ICloneable
    {
        #region []

        public int? U_Sequence { get; set; }

        public string U_ItemCode { get; set; }

        public string U_Description { get; set; }

        public string U_Revision { get; set; }

        public double? U_Factor { get; set; }

        public string U_FactorDescription { get; set; }

        /// <summary>
        /// Nullable, so a quantity of null differs from a quantity of 0, and code reading it must
        /// check HasValue before using Value.
        /// </summary>
        public double? U_Quantity { get; set; }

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

        /// <summary>
        /// Null here means the flag was never set, which is distinct from every YesNoType value.
        /// </summary>
        public YesNoType? U_SubRecepitItem { get; set; }

        public double? U_Yield { get; set; }

        public string U_BinCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns the copy typed as BillOfMaterialItems; the explicit ICloneable.Clone above makes
        /// the same kind of copy but returns it as object.
        /// </summary>
        public new BillOfMaterialItems Clone()
        {
            return (BillOfMaterialItems)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
