/*
 * Holds one costed line as a flat record: its identifiers, links to parent lines through Guid
 * strings, the BOM, routing, operation, resource, revision and warehouse it refers to, quantity
 * and resource time, and four groups of cost figures. The class has no logic beyond its
 * constructor. That constructor gives the record a known starting state: every text field empty,
 * every number zero, IsAdd false and Object fixed to one table name.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    //this class mirrors UDT CT_PF_ItemCosting

    class CostedBomLineEntry
    {
        /// <summary>
        /// Starts false in the constructor, and nothing in this class reads or changes it
        /// afterwards.
        /// </summary>
        public bool IsAdd { get; set; }
        public string Code { get; set; }
        public int LineId { get; set; }
        public string Object { get; set; }
        /// <summary>
        /// Not assigned in the constructor, so it keeps the int default of 0.
        /// </summary>
        public int LogInst { get; set; }
        public int U_LineNum { get; set; }
        public int U_LineLevel { get; set; }
        public string U_LineType { get; set; }
        public string U_Guid { get; set; }
        public string U_ParentGuid { get; set; }
        public string U_ParentBomGuid { get; set; }
        public string U_BomCode { get; set; }
        public string U_ParentBomCode { get; set; }
        public string U_BomItemType { get; set; }
        public string U_BomLineNo { get; set; }
        public string U_ItemCode { get; set; }
        public string U_RtgCode { get; set; }
        public string U_RtgLineNo { get; set; }
        public string U_OprCode { get; set; }
        public string U_OprLineNo { get; set; }
        public string U_SequenceNo { get; set; }
        public string U_RscCode { get; set; }
        public string U_RevCode { get; set; }
        public string U_WhsCode { get; set; }
        /// <summary>
        /// The quantity and U_RscTimeQty are doubles, but U_RscTime, U_RscTimeInSec and
        /// U_RscTimeRate are strings, so no time arithmetic can happen on this record without
        /// parsing.
        /// </summary>
        public double U_QuantityEx { get; set; }
        public string U_InventoryUoM { get; set; }
        public string U_RscTime { get; set; }
        public string U_RscTimeInSec { get; set; }
        public double U_RscTimeQty { get; set; }
        public string U_RscTimeRate { get; set; }
        public string U_CostingType { get; set; }
        public string U_CostingPriceListId { get; set; }
        /// <summary>
        /// There are four cost groups (ATL, LL, CA, TC), each with material, resources, fixed OH,
        /// variable OH and a total. Each total is a stored field, not a computed one, so whoever
        /// fills the record must set it; nothing here keeps it equal to the sum of its four parts.
        /// </summary>
        public double U_ATLMaterialEx { get; set; }
        public double U_ATLResourcesEx { get; set; }
        public double U_ATLFixOHEx { get; set; }
        public double U_ATLVarOHEx { get; set; }
        public double U_ATLTotalEx { get; set; }
        public double U_LLMaterialEx { get; set; }
        public double U_LLResourcesEx { get; set; }
        public double U_LLFixOHEx { get; set; }
        public double U_LLVarOHEx { get; set; }
        public double U_LLTotalEx { get; set; }
        public double U_CAMaterialEx { get; set; }
        public double U_CAResourcesEx { get; set; }
        public double U_CAFixOHEx { get; set; }
        public double U_CAVarOHEx { get; set; }
        public double U_CATotalEx { get; set; }
        public double U_TCMaterialEx { get; set; }
        public double U_TCResourcesEx { get; set; }
        public double U_TCFixOHEx { get; set; }
        public double U_TCVarOHEx { get; set; }
        public double U_TCTotalEx { get; set; }
        /// <summary>
        /// All strings start as "" rather than null, so any text field can be read or concatenated
        /// right after construction without a null check.
        /// </summary>
        public CostedBomLineEntry()
        {
            IsAdd = false;
            Code = "";
            LineId = 0;
            // This is the only non-empty default, and it matches the UDT named in the comment
            // above.
            Object = "CT_PF_ItemCosting";
            U_LineNum = 0;
            U_LineLevel = 0;
            U_LineType = "";
            U_Guid = "";
            U_ParentGuid = "";
            U_ParentBomGuid = "";
            U_BomCode = "";
            U_ParentBomCode = "";
            U_BomItemType = "";
            U_BomLineNo = "";
            U_ItemCode = "";
            U_RtgCode = "";
            U_RtgLineNo = "";
            U_OprCode = "";
            U_OprLineNo = "";
            U_SequenceNo = "";
            U_RscCode = "";
            U_RevCode = "";
            U_WhsCode = "";
            U_QuantityEx = 0;
            U_InventoryUoM = "";
            U_RscTime = "";
            U_RscTimeInSec = "";
            U_RscTimeQty = 0;
            U_RscTimeRate = "";
            U_CostingType = "";
            U_CostingPriceListId = "";
            U_ATLMaterialEx = 0;
            U_ATLResourcesEx = 0;
            U_ATLFixOHEx = 0;
            U_ATLVarOHEx = 0;
            U_ATLTotalEx = 0;
            U_LLMaterialEx = 0;
            U_LLResourcesEx = 0;
            U_LLFixOHEx = 0;
            U_LLVarOHEx = 0;
            U_LLTotalEx = 0;
            U_CAMaterialEx = 0;
            U_CAResourcesEx = 0;
            U_CAFixOHEx = 0;
            U_CAVarOHEx = 0;
            U_CATotalEx = 0;
            U_TCMaterialEx = 0;
            U_TCResourcesEx = 0;
            U_TCFixOHEx = 0;
            U_TCVarOHEx = 0;
            U_TCTotalEx = 0;
        }
    }
}
