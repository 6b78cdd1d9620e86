/*
 * Holds one component line of a manufacturing order as auto-properties on top of AppEngineUdo,
 * keyed by U_LineNum. The set of fields is close to the coproduct line, but here U_BaseQty and
 * U_ActualQty are non-nullable and marked ReadOnly. This line also adds scrap, residual-quantity,
 * bin and BOM-base fields. Nullable fields can stay unset (null), while ReadOnly fields default to
 * 0, an empty enum value or null on a new instance. Cloning is a shallow MemberwiseClone, and
 * because every field is a value type or a string, no reference is shared between copies.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderItems : AppEngineUdo, ICloneable
    {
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
        public string U_Type { get; set; }
        public double? U_ScrapPercentage { get; set; }
        public string U_IssueType { get; set; }
        public string U_Remarks { get; set; }
        /// <summary>
        /// Non-nullable here, so a missing value reads as 0 rather than null, which is unlike the
        /// nullable U_PlannedQty next to it.
        /// </summary>
        [ReadOnly(true)]
        public double U_BaseQty { get; set; }
        public double? U_PlannedQty { get; set; }
        /// <summary>
        /// Marked ReadOnly and non-nullable like U_BaseQty, so a freshly built line reports 0 until
        /// a value is assigned.
        /// </summary>
        [ReadOnly(true)]
        public double U_ActualQty { get; set; }
        public string U_WhsCode { get; set; }
        public string U_Editable { get; set; }
        public int? U_BaseLine { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        public string U_Project { get; set; }
        public Enums.YesNoType? U_AcptLowerQty { get; set; }
        public DateTime? U_StartDate { get; set; }
        public DateTime? U_EndDate { get; set; }
        [ReadOnly(true)]
        public Enums.YesNoType U_Locked { get; set; }
        /// <summary>
        /// ReadOnly only advises consumers that honour the attribute; the public setter still
        /// accepts any double, including negative values.
        /// </summary>
        [ReadOnly(true)]
        public double U_ResidualQty { get; set; }
        public Enums.ItemOriginType? U_Origin { get; set; }
        public double? U_ItemCost { get; set; }
        public double? U_FixedCost { get; set; }
        public double? U_VariableCost { get; set; }
        public double? U_ItemResources { get; set; }
        public double? U_CostTotal { get; set; }
        public Enums.YesNoType? U_SubRecepitItem { get; set; }
        /// <summary>
        /// A string marked ReadOnly defaults to null, not to an empty string, on a new instance.
        /// </summary>
        [ReadOnly(true)]
        public string U_BOMBaseCode { get; set; }
        public double? U_Yield { get; set; }
        public double? U_ActCost { get; set; }
        public string U_BinCode { get; set; }
        public int? U_BaseWIPLineNum { get; set; }


        /// <summary>
        /// Key on U_LineNum makes it the entity key; MemberwiseClone copies it unchanged into the
        /// clone.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderItems)this.MemberwiseClone();
        }

        /// <summary>
        /// Gives the typed shallow copy. The explicit ICloneable.Clone above returns the same kind
        /// of object boxed as object.
        /// </summary>
        public new ManufacturingOrderItems Clone()
        {
            return (ManufacturingOrderItems)this.MemberwiseClone();
        }

    }
}
