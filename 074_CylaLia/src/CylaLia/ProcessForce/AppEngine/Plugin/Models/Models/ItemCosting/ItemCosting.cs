/*
 * Defines the OData entity shape for an item costing record. The root ItemCosting holds header
 * fields and six contained line lists, and the line classes below are each keyed by U_LineNum
 * within their parent's list. Each class copies itself only through MemberwiseClone. A cloned
 * ItemCosting therefore shares the same List instances with its source, so adding or removing
 * lines on either one shows up on the other.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting
{
    /// <summary>
    /// Root costing entity keyed by Code. The ReadOnly markers on Code through UserSign tell
    /// component-model consumers not to edit these fields. The setters stay public, so code and
    /// deserializers can still assign them.
    /// </summary>
    public class ItemCosting : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }

        /// <summary>
        /// Required makes DataAnnotations validation reject a null, empty or whitespace-only
        /// U_ItemCode. The other U_ fields may be left null.
        /// </summary>
        [Required]
        public string U_ItemCode { get; set; }

        public string U_RevCode { get; set; }

        public string U_CostCategoryCode { get; set; }

        public string U_Sorting { get; set; }

        /// <summary>
        /// Nullable, so a batch size that was never sent stays null instead of reading as 0.
        /// </summary>
        public double? U_OptCostBatchSize { get; set; }

        public string U_SavedCostedBomConf { get; set; }

        /// <summary>
        /// Contained turns each list into a containment navigation in the OData model. Its lines
        /// are then addressed through their parent ItemCosting rather than as a separate entity
        /// set.
        /// </summary>
        [Contained]
        public List<ItemCostingCostingDetails> CostingDetails { get; set; }
        [Contained]
        public List<ItemCostingCoproducts> Coproducts { get; set; }
        [Contained]
        public List<ItemCostingScrap> Scrap { get; set; }
        [Contained]
        public List<ItemCostingRolledCostPrecision> RolledCostPrecision { get; set; }
        [Contained]
        public List<ItemCostingOverheadCosts> OverheadCosts { get; set; }
        [Contained]
        public List<ItemCostingCostedBomLines> CostedBomLines { get; set; }

        /// <summary>
        /// Explicit ICloneable member. Callers that hold only the interface get the same shallow
        /// copy as the typed Clone below.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Shallow copy: value and string fields are duplicated, but all six list properties still
        /// point at the original List objects. A separate line set needs new lists assigned to the
        /// clone after this call.
        /// </summary>
        public ItemCosting Clone()
        {
            return (ItemCosting)MemberwiseClone();
        }
    }

    /// <summary>
    /// Co-product line of an item costing. Most amounts come as triples of a base value, a Prct
    /// value and a PrctValue value. All are nullable, so an unset amount stays distinct from 0.
    /// </summary>
    public class ItemCostingCoproducts : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public string U_Use { get; set; }

        public string U_WhsCode { get; set; }

        /// <summary>
        /// U_SequenceNo is an int here but a string on ItemCostingCostedBomLines, so values moved
        /// between the two need conversion.
        /// </summary>
        public int? U_SequenceNo { get; set; }

        public string U_ItemCode { get; set; }

        public string U_Type { get; set; }

        public string U_PriceList { get; set; }

        public double? U_WhenZero { get; set; }

        public double? U_ItemCost { get; set; }

        public double? U_ItemCostPrct { get; set; }

        public double? U_ItemCostPrctValue { get; set; }

        public double? U_RscCost { get; set; }

        public double? U_RscCostPrct { get; set; }

        public double? U_RscCostPrctValue { get; set; }

        public double? U_FixOH { get; set; }

        public double? U_FixOHPrct { get; set; }

        public double? U_FixOHPrctValue { get; set; }

        public double? U_VarOH { get; set; }

        public double? U_VarOHPrct { get; set; }

        public double? U_VarOHPrctValue { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Key of the line within its parent's Coproducts list. As a non-nullable int it reads 0
        /// until it is assigned.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemCostingCoproducts Clone()
        {
            return (ItemCostingCoproducts)MemberwiseClone();
        }
    }

    /// <summary>
    /// Costed BOM line. Lines refer to each other only through string fields such as U_Guid,
    /// U_ParentGuid and U_ParentBomGuid, and the class holds no object references. Related lines
    /// are found by matching those strings.
    /// </summary>
    public class ItemCostingCostedBomLines : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        public int? U_LineLevel { get; set; }

        /// <summary>
        /// Nullable enum: null when no type was set, otherwise a CostedBomLineType member.
        /// </summary>
        public CostedBomLineType? U_LineType { get; set; }

        public string U_Guid { get; set; }

        public string U_ParentGuid { get; set; }

        public string U_ParentBomGuid { get; set; }

        public string U_BomCode { get; set; }

        public string U_ParentBomCode { get; set; }

        public string U_BomItemType { get; set; }

        public string U_BomLineNo { get; set; }

        public string U_RtgLineNo { get; set; }

        public string U_OprLineNo { get; set; }

        public string U_SequenceNo { get; set; }

        public string U_ItemCode { get; set; }

        public string U_RtgCode { get; set; }

        public string U_OprCode { get; set; }

        public string U_RscCode { get; set; }

        public string U_RevCode { get; set; }

        public string U_WhsCode { get; set; }

        public double? U_QuantityEx { get; set; }

        public string U_InventoryUoM { get; set; }

        /// <summary>
        /// U_RscTime and U_RscTimeInSec are strings while U_RscTimeQty is a double, so arithmetic
        /// on the first two needs parsing.
        /// </summary>
        public string U_RscTime { get; set; }

        public string U_RscTimeInSec { get; set; }

        public double? U_RscTimeQty { get; set; }

        public string U_RscTimeRate { get; set; }

        public string U_CostingType { get; set; }

        public string U_CostingPriceListId { get; set; }

        /// <summary>
        /// The cost columns come in four blocks (ATL, LL, CA, TC), each with the same Material,
        /// Resources, FixOH, VarOH and Total values. Nothing in this class derives a Total from the
        /// other four, so each holds whatever was stored.
        /// </summary>
        public double? U_ATLMaterialEx { get; set; }

        public double? U_ATLResourcesEx { get; set; }

        public double? U_ATLFixOHEx { get; set; }

        public double? U_ATLVarOHEx { get; set; }

        public double? U_ATLTotalEx { get; set; }

        public double? U_LLMaterialEx { get; set; }

        public double? U_LLResourcesEx { get; set; }

        public double? U_LLFixOHEx { get; set; }

        public double? U_LLVarOHEx { get; set; }

        public double? U_LLTotalEx { get; set; }

        public double? U_CAMaterialEx { get; set; }

        public double? U_CAResourcesEx { get; set; }

        public double? U_CAFixOHEx { get; set; }

        public double? U_CAVarOHEx { get; set; }

        public double? U_CATotalEx { get; set; }

        public double? U_TCMaterialEx { get; set; }

        public double? U_TCResourcesEx { get; set; }

        public double? U_TCFixOHEx { get; set; }

        public double? U_TCVarOHEx { get; set; }

        public double? U_TCTotalEx { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemCostingCostedBomLines Clone()
        {
            return (ItemCostingCostedBomLines)MemberwiseClone();
        }
    }

    /// <summary>
    /// Costing detail line. Unlike the other line classes here, it also carries a read-only
    /// LogInst. Its derived columns (the PrctCost and SubTotal values and U_Total) are non-nullable
    /// doubles, so a new instance reports 0 for them rather than null.
    /// </summary>
    public class ItemCostingCostingDetails : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_Use { get; set; }

        public string U_WhsCode { get; set; }

        public string U_Type { get; set; }

        public string U_PriceList { get; set; }

        public double? U_WhenZero { get; set; }

        public double? U_ItemCost { get; set; }

        public double? U_FixOH { get; set; }

        public double? U_FixOHPrct { get; set; }

        /// <summary>
        /// Only carried here; this class never recomputes it when U_FixOH or U_FixOHPrct change.
        /// </summary>
        [ReadOnly(true)]
        public double U_FixOHPrctCost { get; set; }

        public double? U_FixOHOther { get; set; }

        [ReadOnly(true)]
        public double U_FixOHSubTotal { get; set; }

        public double? U_VarOH { get; set; }

        public double? U_VarOHPrct { get; set; }

        [ReadOnly(true)]
        public double U_VarOHPrctCost { get; set; }

        public double? U_VarOHOther { get; set; }

        [ReadOnly(true)]
        public double U_VarOHSubTotal { get; set; }

        /// <summary>
        /// Not recalculated from the subtotals. It keeps the loaded value, or 0 on a fresh
        /// instance.
        /// </summary>
        [ReadOnly(true)]
        public double U_Total { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Key of the line within its parent's CostingDetails list. It reads 0 until it is
        /// assigned.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public ItemCostingCostingDetails Clone()
        {
            return (ItemCostingCostingDetails)MemberwiseClone();
        }
    }
}
