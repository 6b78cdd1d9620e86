/*
 * Copies the rolled-up cost results for one item into an item-costing document. Initialize pulls
 * two things from a RollUpManager: the entries to save and the target document. Export picks the
 * entry whose costing key matches the document. UpdateUdoCosting then writes that entry into the
 * document. The costing details, coproducts, scrap and rolled-cost sections are upserted by key.
 * The costed BOM lines are cleared and rebuilt from the rolled report, and a flag is set on the
 * concrete document at the end.
 */
#region using

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

#endregion using

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    /// <summary>
    /// Exporter that never persists anything itself. It only mutates the document object handed
    /// over by the manager, so saving is left to whoever owns that document.
    /// </summary>
    public class RollupToitemCostingUdoDataExporter : ICostRollupExporter
    {
        /// <summary>
        /// Target document taken from the manager's parameters in Initialize. It is also the source
        /// of the costing key that Export matches against.
        /// </summary>
        private IItemCosting exportUdo;
        /// <summary>
        /// Every entry produced by the rollup. Export writes at most one of them, the first whose
        /// CostingKey equals the document's key.
        /// </summary>
        public IEnumerable<IItemCostingEntry> DataToExport { get; private set; }

        /// <summary>
        /// Requires Initialize to have run first; otherwise both DataToExport and exportUdo are
        /// still null. Result.OK is returned even when no entry matches, so a caller cannot tell an
        /// update from a no-op by the result alone.
        /// </summary>
        public Result Export()
        {
            // The key is compared with Equals on the entry's CostingKey. If two entries share the
            // document's key, only the first in enumeration order is written.
            var udoRow = DataToExport.FirstOrDefault(p => p.CostingKey.Equals(exportUdo.GetCostingKey()));

            // A document whose key matches no entry is left completely untouched, including its
            // costed BOM lines.
            if (udoRow != null)
            {
                UpdateUdoCosting(udoRow, ref exportUdo);
            }

            // No error path is reported here; exceptions raised by the document setters propagate
            // to the caller.
            return Result.OK;
        }

        /// <summary>
        /// Captures both inputs at the same moment, so a later change to the manager's parameters
        /// does not reach this exporter until Initialize is called again.
        /// </summary>
        public void Initialize(RollUpManager manager)
        {
            // Stored as the enumerable returned by the manager. Export enumerates it, so any
            // deferred evaluation happens at export time.
            DataToExport = manager.GetDataToSave();
            exportUdo = manager.Parameters.ItemCostingUdo;
        }

        /// <summary>
        /// Writes one entry into the document in a fixed order. First the costed BOM lines are
        /// cleared. Then costing details, coproducts, scrap and rolled costs are each matched by
        /// key, updating an existing row or appending a new one. Finally the BOM lines are re-added
        /// from the rolled report and IsDisabledUpdateCosts is set. Rows already in the upserted
        /// sections with no counterpart in the entry stay as they were.
        /// </summary>
        private void UpdateUdoCosting(IItemCostingEntry entry, ref IItemCosting udo)
        {
            // A null document or entry makes the whole update a silent no-op, including the
            // BOM-line clearing below.
            if (udo == null || entry == null) return;

            // Deletes from the last position down to zero so each removal leaves the remaining
            // lower positions unchanged. With three rows it removes positions 2, 1 and 0. A
            // forward loop would shift rows down and skip every other one.
            for (var i = udo.CostedBomLines.Count - 1; i >= 0; i--)
                udo.CostedBomLines.DelRowAtPos(i);

            // Costing details are keyed by warehouse code alone. An entry cost for warehouse "01"
            // overwrites the existing "01" row, and an unseen warehouse gets a new row.
            foreach (var item in entry.GetCosts())
                if (udo.CostingDetails.Any((p) => p.U_WhsCode == item.U_WhsCode))
                {
                    // First with the same predicate as the Any check above, so this cannot throw.
                    // With duplicate warehouse rows only the first is updated.
                    var r = udo.CostingDetails.First((p) => p.U_WhsCode == item.U_WhsCode);
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    // Numeric values from the entry are converted to double for the document
                    // fields. This is repeated throughout the method.
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    (r as ItemCostingCostingDetails).U_FixOHPrctCost = (double)item.U_FixOHPrctCost;
                    r.U_FixOHOther = (double)item.U_FixOHOther;
                    (r as ItemCostingCostingDetails).U_FixOHSubTotal = (double)item.U_FixOHSubTotal;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    (r as ItemCostingCostingDetails).U_VarOHPrctCost = (double)item.U_VarOHPrctCost;
                    r.U_VarOHOther = (double)item.U_VarOHOther;
                    (r as ItemCostingCostingDetails).U_VarOHSubTotal = (double)item.U_VarOHSubTotal;
                    (r as ItemCostingCostingDetails).U_Total = (double)item.U_Total;
                    r.U_Remarks = item.U_Remarks;
                }
                else
                {
                    // No matching row exists here. The fields are set on the collection object
                    // itself and then Add is called, the same pattern used by every append branch
                    // below.
                    var r = udo.CostingDetails;
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    (r as ItemCostingCostingDetails).U_FixOHPrctCost = (double)item.U_FixOHPrctCost;
                    r.U_FixOHOther = (double)item.U_FixOHOther;
                    (r as ItemCostingCostingDetails).U_FixOHSubTotal = (double)item.U_FixOHSubTotal;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    (r as ItemCostingCostingDetails).U_VarOHPrctCost = (double)item.U_VarOHPrctCost;
                    r.U_VarOHOther = (double)item.U_VarOHOther;
                    (r as ItemCostingCostingDetails).U_VarOHSubTotal = (double)item.U_VarOHSubTotal;
                    (r as ItemCostingCostingDetails).U_Total = (double)item.U_Total;
                    r.U_Remarks = item.U_Remarks;
                    // Appends the values just assigned as a new costing-detail row for this
                    // warehouse.
                    r.Add();
                }

            // Entry.Coproducts holds both coproduct and scrap records. This loop takes only the
            // DataType Coproduct ones, and scrap goes to a separate section below.
            foreach (var item in entry.Coproducts.Where(p => p.DataType == CPSCType.Coproduct))
                if (udo.Coproducts.Any((p) => p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == item.U_WhsCode && p.U_SequenceNo == item.U_SequenceNo))
                {
                    // Coproduct rows are matched on item code, warehouse code and sequence number
                    // together. The same item in the same warehouse at sequence 10 and 20 counts
                    // as two rows.
                    var r = udo.Coproducts.First((p) => p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == item.U_WhsCode && p.U_SequenceNo == item.U_SequenceNo);
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_SequenceNo = item.U_SequenceNo;
                    r.U_ItemCode = item.U_ItemCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_ItemCostPrct = (double)item.U_ItemCostPrct;
                    r.U_ItemCostPrctValue = (double)item.U_ItemCostPrctValue;
                    r.U_RscCost = (double)item.U_RscCost;
                    r.U_RscCostPrct = (double)item.U_RscCostPrct;
                    r.U_RscCostPrctValue = (double)item.U_RscCostPrctValue;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    r.U_FixOHPrctValue = (double)item.U_FixOHPrctValue;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    r.U_VarOHPrctValue = (double)item.U_VarOHPrctValue;
                    r.U_Remarks = item.U_Remarks;
                }
                else
                {
                    // No coproduct with that item, warehouse and sequence exists, so the values
                    // are staged on the collection for appending.
                    var r = udo.Coproducts;
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_SequenceNo = item.U_SequenceNo;
                    r.U_ItemCode = item.U_ItemCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_ItemCostPrct = (double)item.U_ItemCostPrct;
                    r.U_ItemCostPrctValue = (double)item.U_ItemCostPrctValue;
                    r.U_RscCost = (double)item.U_RscCost;
                    r.U_RscCostPrct = (double)item.U_RscCostPrct;
                    r.U_RscCostPrctValue = (double)item.U_RscCostPrctValue;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    r.U_FixOHPrctValue = (double)item.U_FixOHPrctValue;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    r.U_VarOHPrctValue = (double)item.U_VarOHPrctValue;
                    r.U_Remarks = item.U_Remarks;
                    // Adds the staged coproduct row. The next iteration restages every field
                    // before its own Add.
                    r.Add();
                }
            // Same record list as above filtered to Scrap. The values go into the document's Scrap
            // section using the same three-part key and field mapping as coproducts.
            foreach (var item in entry.Coproducts.Where(p => p.DataType == CPSCType.Scrap))
                if (udo.Scrap.Any(p => p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == item.U_WhsCode && p.U_SequenceNo == item.U_SequenceNo))
                {
                    // Both the existence test and the lookup use item, warehouse and sequence,
                    // keeping scrap rows distinct from coproduct rows with the same key.
                    var r = udo.Scrap.First((p) => p.U_ItemCode == item.U_ItemCode && p.U_WhsCode == item.U_WhsCode && p.U_SequenceNo == item.U_SequenceNo);
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_SequenceNo = item.U_SequenceNo;
                    r.U_ItemCode = item.U_ItemCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_ItemCostPrct = (double)item.U_ItemCostPrct;
                    r.U_ItemCostPrctValue = (double)item.U_ItemCostPrctValue;
                    r.U_RscCost = (double)item.U_RscCost;
                    r.U_RscCostPrct = (double)item.U_RscCostPrct;
                    r.U_RscCostPrctValue = (double)item.U_RscCostPrctValue;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    r.U_FixOHPrctValue = (double)item.U_FixOHPrctValue;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    r.U_VarOHPrctValue = (double)item.U_VarOHPrctValue;
                    r.U_Remarks = item.U_Remarks;
                }
                else
                {
                    // Staging a new scrap row on the Scrap collection before Add.
                    var r = udo.Scrap;
                    r.U_Use = item.U_Use;
                    r.U_WhsCode = item.U_WhsCode;
                    r.U_SequenceNo = item.U_SequenceNo;
                    r.U_ItemCode = item.U_ItemCode;
                    r.U_Type = item.U_Type;
                    r.U_PriceList = item.U_PriceList;
                    r.U_WhenZero = (double)item.U_WhenZero;
                    r.U_ItemCost = (double)item.U_ItemCost;
                    r.U_ItemCostPrct = (double)item.U_ItemCostPrct;
                    r.U_ItemCostPrctValue = (double)item.U_ItemCostPrctValue;
                    r.U_RscCost = (double)item.U_RscCost;
                    r.U_RscCostPrct = (double)item.U_RscCostPrct;
                    r.U_RscCostPrctValue = (double)item.U_RscCostPrctValue;
                    r.U_FixOH = (double)item.U_FixOH;
                    r.U_FixOHPrct = (double)item.U_FixOHPrct;
                    r.U_FixOHPrctValue = (double)item.U_FixOHPrctValue;
                    r.U_VarOH = (double)item.U_VarOH;
                    r.U_VarOHPrct = (double)item.U_VarOHPrct;
                    r.U_VarOHPrctValue = (double)item.U_VarOHPrctValue;
                    r.U_Remarks = item.U_Remarks;
                    // Appends the scrap row built from the assignments above.
                    r.Add();
                }
            // Rolled-cost rows are keyed by warehouse code and routing code. Each
            // warehouse-and-routing combination keeps one precision row.
            foreach (var item in entry.Rolled)
                if (udo.RolledCostPrecision.Any(p => p.U_WhsCode == item.U_WhsCode && p.U_RtgCode == item.U_RtgCode))
                {
                    var r = udo.RolledCostPrecision.First(p => p.U_WhsCode == item.U_WhsCode && p.U_RtgCode == item.U_RtgCode);
                    // The boolean use flag is stored as the text "Y" or "N".
                    r.U_Use = item.U_Use ? "Y" : "N";
                    r.U_RtgCode = item.U_RtgCode;
                    r.U_WhsCode = item.U_WhsCode;

                    // Rolled-cost amounts are stored as text using the invariant culture. A value
                    // of 12.5 is always written as "12.5", never "12,5", whatever the thread
                    // culture. The groups that follow store the LL, CA and TC amounts the same
                    // way.
                    r.U_ATLMaterial = item.ATLMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLResources = item.ATLResources.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLFixOH = item.ATLFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLVarOH = item.ATLVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLTotal = item.ATLTotal.ToString(CultureInfo.InvariantCulture);

                    r.U_LLMaterial = item.LLMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_LLResources = item.LLResources.ToString(CultureInfo.InvariantCulture);
                    r.U_LLFixOH = item.LLFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_LLVarOH = item.LLVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_LLTotal = item.LLTotal.ToString(CultureInfo.InvariantCulture);

                    r.U_CAMaterial = item.CAMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_CAResources = item.CAResources.ToString(CultureInfo.InvariantCulture);
                    r.U_CAFixOH = item.CAFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_CAVarOH = item.CAVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_CATotal = item.CATotal.ToString(CultureInfo.InvariantCulture);

                    r.U_TCMaterial = item.TCMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_TCResources = item.TCResources.ToString(CultureInfo.InvariantCulture);
                    r.U_TCFixOH = item.TCFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_TCVarOH = item.TCVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_TCTotal = item.TCTotal.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // No rolled-cost row for this warehouse and routing exists. The same string
                    // conversions are staged on the collection for appending.
                    var r = udo.RolledCostPrecision;
                    r.U_Use = item.U_Use ? "Y" : "N";
                    r.U_RtgCode = item.U_RtgCode;
                    r.U_WhsCode = item.U_WhsCode;

                    r.U_ATLMaterial = item.ATLMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLResources = item.ATLResources.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLFixOH = item.ATLFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLVarOH = item.ATLVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_ATLTotal = item.ATLTotal.ToString(CultureInfo.InvariantCulture);

                    r.U_LLMaterial = item.LLMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_LLResources = item.LLResources.ToString(CultureInfo.InvariantCulture);
                    r.U_LLFixOH = item.LLFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_LLVarOH = item.LLVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_LLTotal = item.LLTotal.ToString(CultureInfo.InvariantCulture);

                    r.U_CAMaterial = item.CAMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_CAResources = item.CAResources.ToString(CultureInfo.InvariantCulture);
                    r.U_CAFixOH = item.CAFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_CAVarOH = item.CAVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_CATotal = item.CATotal.ToString(CultureInfo.InvariantCulture);

                    r.U_TCMaterial = item.TCMaterial.ToString(CultureInfo.InvariantCulture);
                    r.U_TCResources = item.TCResources.ToString(CultureInfo.InvariantCulture);
                    r.U_TCFixOH = item.TCFixOH.ToString(CultureInfo.InvariantCulture);
                    r.U_TCVarOH = item.TCVarOH.ToString(CultureInfo.InvariantCulture);
                    r.U_TCTotal = item.TCTotal.ToString(CultureInfo.InvariantCulture);
                    // Adds the new rolled-cost row.
                    r.Add();
                }
            // Rebuilds the costed BOM lines cleared at the start, one added line per rolled-report
            // row in report order. Unlike the sections above there is no matching, so the document
            // ends with exactly the report's rows.
            foreach (var item in entry.RolledReport.Rows)
            {
                // The line level is converted to short for the document field.
                udo.CostedBomLines.U_LineLevel = (short)item.U_LineLevel;
                udo.CostedBomLines.U_LineType = item.U_LineType;
                udo.CostedBomLines.U_Guid = item.U_Guid;
                // The parent link comes from GetParentGUID() on the report row, not from a stored
                // field. U_ParentBomGuid on the next line is copied as-is.
                udo.CostedBomLines.U_ParentGuid = item.GetParentGUID();
                udo.CostedBomLines.U_ParentBomGuid = item.U_ParentBomGuid;
                udo.CostedBomLines.U_BomCode = item.U_BomCode;
                udo.CostedBomLines.U_BomItemType = item.U_BomItemType;
                udo.CostedBomLines.U_BomLineNo = item.U_BomLineNo;
                udo.CostedBomLines.U_ItemCode = item.U_ItemCode;
                udo.CostedBomLines.U_RtgCode = item.U_RtgCode;
                udo.CostedBomLines.U_OprCode = item.U_OprCode;
                udo.CostedBomLines.U_RscCode = item.U_RscCode;
                udo.CostedBomLines.U_RevCode = item.U_RevCode;
                udo.CostedBomLines.U_WhsCode = item.U_WhsCode;
                udo.CostedBomLines.U_InventoryUoM = item.U_InventoryUoM;
                udo.CostedBomLines.U_RscTime = item.U_RscTime;
                udo.CostedBomLines.U_RscTimeInSec = item.U_RscTimeInSec;
                udo.CostedBomLines.U_CostingType = item.U_CostingType;
                udo.CostedBomLines.U_CostingPriceListId = item.U_CostingPriceListId;
                udo.CostedBomLines.U_ParentBomCode = item.U_ParentBomCode;
                udo.CostedBomLines.U_RtgLineNo = item.U_RtgLineNo;
                udo.CostedBomLines.U_OprLineNo = item.U_OprLineNo;
                udo.CostedBomLines.U_SequenceNo = item.U_SequenceNo;
                udo.CostedBomLines.U_QuantityEx = item.U_QuantityEx;
                udo.CostedBomLines.U_RscTimeQty = item.U_RscTimeQty;
                udo.CostedBomLines.U_RscTimeRate = item.U_RscTimeRate;
                // The BOM-line cost amounts are written as doubles into the Ex fields. The
                // rolled-cost section above stores the same kinds of amounts as invariant-culture
                // strings.
                udo.CostedBomLines.U_ATLMaterialEx = (double)item.ATLMaterial;
                udo.CostedBomLines.U_ATLResourcesEx = (double)item.ATLResources;
                udo.CostedBomLines.U_ATLFixOHEx = (double)item.ATLFixOH;
                udo.CostedBomLines.U_ATLVarOHEx = (double)item.ATLVarOH;
                udo.CostedBomLines.U_ATLTotalEx = (double)item.ATLTotal;

                udo.CostedBomLines.U_LLMaterialEx = (double)item.LLMaterial;
                udo.CostedBomLines.U_LLResourcesEx = (double)item.LLResources;
                udo.CostedBomLines.U_LLFixOHEx = (double)item.LLFixOH;
                udo.CostedBomLines.U_LLVarOHEx = (double)item.LLVarOH;
                udo.CostedBomLines.U_LLTotalEx = (double)item.LLTotal;

                udo.CostedBomLines.U_CAMaterialEx = (double)item.CAMaterial;
                udo.CostedBomLines.U_CAResourcesEx = (double)item.CAResources;
                udo.CostedBomLines.U_CAFixOHEx = (double)item.CAFixOH;
                udo.CostedBomLines.U_CAVarOHEx = (double)item.CAVarOH;
                udo.CostedBomLines.U_CATotalEx = (double)item.CATotal;

                udo.CostedBomLines.U_TCMaterialEx = (double)item.TCMaterial;
                udo.CostedBomLines.U_TCResourcesEx = (double)item.TCResources;
                udo.CostedBomLines.U_TCFixOHEx = (double)item.TCFixOH;
                udo.CostedBomLines.U_TCVarOHEx = (double)item.TCVarOH;
                udo.CostedBomLines.U_TCTotalEx = (double)item.TCTotal;
                // Appends the BOM line staged above. Every field is reassigned on each pass, so no
                // value carries over from the previous row.
                udo.CostedBomLines.Add();
            }
            (udo as Documents.Costing.ItemCosting.ItemCosting).IsDisabledUpdateCosts = true;
        }
    }
}
