/*
 * The BOM-tree part of a costed row. It links rows through string GUID fields: its own U_Guid,
 * U_ParentGuid and U_ParentBomGuid. U_LineLevel and a CostedBomLineType U_LineType sit beside
 * them, along with the item, routing, operation, resource, revision and warehouse codes. The line,
 * routing, operation and sequence numbers are strings, not ints, so any ordering on them is
 * textual and "10" sorts before "9". Of the resource time fields, only U_RscTimeQty is numeric.
 */
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public interface IRolledBomRow
    {
        string Code { get; set; }
        int LineId { get; set; }
        int U_LineNum { get; set; }
        int U_LineLevel { get; set; }
        CostedBomLineType U_LineType { get; set; }
        string U_Guid { get; set; }
        string U_ParentGuid { get; set; }
        string U_ParentBomGuid { get; set; }
        string U_BomCode { get; set; }
        string U_ParentBomCode { get; set; }
        string U_BomItemType { get; set; }
        string U_BomLineNo { get; set; }
        string U_RtgLineNo { get; set; }
        string U_OprLineNo { get; set; }
        string U_SequenceNo { get; set; }
        string U_ItemCode { get; set; }
        string ItemName { get; set; }
        string U_RtgCode { get; set; }
        string U_OprCode { get; set; }
        string U_RscCode { get; set; }

        string RscName { get; set; }
        string U_RevCode { get; set; }
        string U_WhsCode { get; set; }
        double U_QuantityEx { get; set; }
        double U_CostPrcnt { get; set; }
        string U_InventoryUoM { get; set; }
        string U_RscTime { get; set; }
        string U_RscTimeInSec { get; set; }
        double U_RscTimeQty { get; set; }
        string U_RscTimeRate { get; set; }
    }
}
