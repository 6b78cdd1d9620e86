/*
 * Holds one coproduct line of a manufacturing order as a flat set of auto-properties on top of
 * AppEngineUdo. U_LineNum is the key. The nullable properties let a line leave a value unset,
 * which is different from zero. The properties marked ReadOnly are non-nullable, so on a new
 * instance they read 0, or the enum's zero value for U_Locked. Both Clone methods return the same
 * shallow copy made by MemberwiseClone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderCoproducts : AppEngineUdo, ICloneable
    {
        public int? U_Sequence { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Description { get; set; }
        public string U_Revision { get; set; }
        public double? U_Factor { get; set; }
        public string U_FactorDescription { get; set; }
        public double? U_Quantity { get; set; }
        /// <summary>
        /// ReadOnlyAttribute only tells consumers that honour it not to edit the value. The setter
        /// is still public, so code can assign U_Result directly.
        /// </summary>
        [ReadOnly(true)]
        public double U_Result { get; set; }
        [ReadOnly(true)]
        public double U_BatchResult { get; set; }
        public string U_Formula { get; set; }
        public string U_InventoryUoM { get; set; }
        public string U_Type { get; set; }
        public string U_IssueType { get; set; }
        public string U_Remarks { get; set; }
        public double? U_BaseQty { get; set; }
        public double? U_PlannedQty { get; set; }
        public double? U_ActualQty { get; set; }
        public string U_WhsCode { get; set; }
        public string U_Editable { get; set; }
        public int? U_BaseLine { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        public string U_Project { get; set; }
        public double? U_Price { get; set; }
        /// <summary>
        /// Unlike U_Origin below, this enum is not nullable, so a line always reports some
        /// YesNoType value for U_Locked.
        /// </summary>
        [ReadOnly(true)]
        public Enums.YesNoType U_Locked { get; set; }
        public Enums.ItemOriginType? U_Origin { get; set; }
        public double? U_ItemCost { get; set; }
        public double? U_FixedCost { get; set; }
        public double? U_VariableCost { get; set; }
        public double? U_ItemResources { get; set; }
        public double? U_CostTotal { get; set; }
        public double? U_Yield { get; set; }
        public DateTime? U_StartDate { get; set; }
        public DateTime? U_EndDate { get; set; }
        public double? U_ActCost { get; set; }
        public int? U_BaseWIPLineNum { get; set; }



        /// <summary>
        /// Key marks U_LineNum as the entity key. A clone keeps its source's U_LineNum, so the two
        /// copies share one key value until one of them is changed.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderCoproducts)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns the MemberwiseClone copy typed as ManufacturingOrderCoproducts, so callers need
        /// no cast. The new modifier hides any inherited Clone with this signature.
        /// </summary>
        public new ManufacturingOrderCoproducts Clone()
        {
            return (ManufacturingOrderCoproducts)this.MemberwiseClone();
        }

    }
}
