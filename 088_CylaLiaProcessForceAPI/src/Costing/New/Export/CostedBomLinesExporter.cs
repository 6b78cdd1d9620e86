/*
 * Copies rolled-up costing results into an item costing UDO as costed BOM lines. Initialize takes
 * the data to save and the target UDO from the RollUpManager, and Export then reads both, so
 * Initialize must run first. Export picks the entry whose costing key matches the UDO's key and
 * writes each row of that entry's rolled report as one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    public class CostedBomLinesExporter : ICostRollupExporter
    {
        private Documents.Costing.ItemCosting.IItemCosting exportUdo;
        public IEnumerable<IItemCostingEntry> DataToExport { get; private set; }

        public CylaLia.Core.Exceptions.Result Export()
        {
            // Only the first entry with a matching key is used, and any later entries with the
            // same key are ignored. If no entry matches, nothing is written.
            IItemCostingEntry entry = DataToExport.FirstOrDefault(p => p.CostingKey.Equals(exportUdo.GetCostingKey()));
            if (entry != null)
                UpdateUdoCosting(entry, ref exportUdo);
            // OK is returned whether or not a matching entry was found.
            return CylaLia.Core.Exceptions.Result.OK;
            
        }

        public void Initialize(RollUpManager manager)
        {
            // The data and the UDO are captured here and not refreshed, so a later Export works on
            // these references.
            DataToExport = manager.GetDataToSave();
            exportUdo = manager.Parameters.ItemCostingUdo;
        }

        /// <summary>
        /// Fills every field of the current costed BOM line from one report row, then adds it, and
        /// repeats in row order. Afterwards the UDO is cast to ItemCosting and its
        /// IsDisabledUpdateCosts flag is set.
        /// </summary>
        private void UpdateUdoCosting(IItemCostingEntry entry, ref Documents.Costing.ItemCosting.IItemCosting udo)
        {
            // A null UDO or entry leaves everything unchanged, and the flag is not set.
            if (udo == null || entry == null)
                return;
            // An empty report adds no lines but still sets the flag below.
            foreach (var rec in entry.RolledReport.Rows)
            {
                // The level is narrowed to short to fit the UDO field.
                udo.CostedBomLines.U_LineLevel = (short)rec.U_LineLevel;
                udo.CostedBomLines.U_LineType = rec.U_LineType;
                udo.CostedBomLines.U_Guid = rec.U_Guid;
                // The parent GUID comes from GetParentGUID rather than from a stored field.
                udo.CostedBomLines.U_ParentGuid = rec.GetParentGUID();
                udo.CostedBomLines.U_ParentBomGuid = rec.U_ParentBomGuid;
                udo.CostedBomLines.U_BomCode = rec.U_BomCode;
                udo.CostedBomLines.U_BomItemType = rec.U_BomItemType;
                udo.CostedBomLines.U_BomLineNo = rec.U_BomLineNo;
                udo.CostedBomLines.U_ItemCode = rec.U_ItemCode;
                udo.CostedBomLines.U_RtgCode = rec.U_RtgCode;
                udo.CostedBomLines.U_OprCode = rec.U_OprCode;
                udo.CostedBomLines.U_RscCode = rec.U_RscCode;
                udo.CostedBomLines.U_RevCode = rec.U_RevCode;
                udo.CostedBomLines.U_WhsCode = rec.U_WhsCode;
                udo.CostedBomLines.U_InventoryUoM = rec.U_InventoryUoM;
                udo.CostedBomLines.U_RscTime = rec.U_RscTime;
                udo.CostedBomLines.U_RscTimeInSec = rec.U_RscTimeInSec;
                udo.CostedBomLines.U_CostingType = rec.U_CostingType;
                udo.CostedBomLines.U_CostingPriceListId = rec.U_CostingPriceListId;
                udo.CostedBomLines.U_ParentBomCode = rec.U_ParentBomCode;
                udo.CostedBomLines.U_RtgLineNo = rec.U_RtgLineNo;
                udo.CostedBomLines.U_OprLineNo = rec.U_OprLineNo;
                udo.CostedBomLines.U_SequenceNo = rec.U_SequenceNo;
                udo.CostedBomLines.U_QuantityEx = rec.U_QuantityEx;
                udo.CostedBomLines.U_RscTimeQty = rec.U_RscTimeQty;
                udo.CostedBomLines.U_RscTimeRate = rec.U_RscTimeRate;
                // The ATL, LL, CA and TC groups each carry five figures, and every figure is
                // converted to double for its Ex field.
                udo.CostedBomLines.U_ATLMaterialEx = (double)rec.ATLMaterial;
                udo.CostedBomLines.U_ATLResourcesEx = (double)rec.ATLResources;
                udo.CostedBomLines.U_ATLFixOHEx = (double)rec.ATLFixOH;
                udo.CostedBomLines.U_ATLVarOHEx = (double)rec.ATLVarOH;
                udo.CostedBomLines.U_ATLTotalEx = (double)rec.ATLTotal;
                udo.CostedBomLines.U_LLMaterialEx = (double)rec.LLMaterial;
                udo.CostedBomLines.U_LLResourcesEx= (double)rec.LLResources;
                udo.CostedBomLines.U_LLFixOHEx= (double)rec.LLFixOH;
                udo.CostedBomLines.U_LLVarOHEx= (double)rec.LLVarOH;
                udo.CostedBomLines.U_LLTotalEx= (double)rec.LLTotal;
                udo.CostedBomLines.U_CAMaterialEx= (double)rec.CAMaterial;
                udo.CostedBomLines.U_CAResourcesEx= (double)rec.CAResources;
                udo.CostedBomLines.U_CAFixOHEx= (double)rec.CAFixOH;
                udo.CostedBomLines.U_CAVarOHEx= (double)rec.CAVarOH;
                udo.CostedBomLines.U_CATotalEx= (double)rec.CATotal;
                udo.CostedBomLines.U_TCMaterialEx= (double)rec.TCMaterial;
                udo.CostedBomLines.U_TCResourcesEx= (double)rec.TCResources;
                udo.CostedBomLines.U_TCFixOHEx= (double)rec.TCFixOH;
                udo.CostedBomLines.U_TCVarOHEx= (double)rec.TCVarOH;
                udo.CostedBomLines.U_TCTotalEx = (double)rec.TCTotal;
                // Add runs once per row, after all fields are set, so each report row yields
                // exactly one costed BOM line.
                udo.CostedBomLines.Add();
            }
            (udo as Documents.Costing.ItemCosting.ItemCosting).IsDisabledUpdateCosts = true;
        }

    }
}
