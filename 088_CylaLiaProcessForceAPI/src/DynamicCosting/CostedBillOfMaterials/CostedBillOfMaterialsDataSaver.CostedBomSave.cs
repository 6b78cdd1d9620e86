/*
 * Builds a costed bill of materials from the roll-up data held in DataManager, either as a saved
 * document object or as a list of CostedBomLine entries. Both paths first write one level-0 final
 * good line for the top item. They then move lineId and level to 1 and hand over to a recursive
 * SaveData overload that appends the component lines, sharing both counters by ref. The document
 * path also fills header totals and percentages, and commits with Add only after every line is
 * written.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        /// <summary>
        /// Creates a new document through the factory with Token, copies the header fields, writes
        /// the line tree and saves it; switchRouting and routingCode are stored on the header and
        /// also forwarded to the line builder.
        /// </summary>
        private void SaveDataToCostedBomUdoObject(bool switchRouting, string routingCode)
        {
            try
            {
                ICostedBillOfMaterials costedBillOfMaterials = UdoFactoryClass.CreateDocument(Token, ObjectTypes.CostedBillOfMaterials);

                costedBillOfMaterials.U_ItemCode = DataManager.Data.ItemCode;
                costedBillOfMaterials.U_BatchSize = DataManager.Data.BatchSize;
                // U_CCBatchSize is looked up for the item, revision and cost category, so it can
                // differ from the batch size on the rolled-up data stored just above.
                costedBillOfMaterials.U_CCBatchSize = GetOriginalBatchSize(Token, DataManager.Data.ItemCode,
                    DataManager.Data.RevisionCode, CostCategoryCode);
                costedBillOfMaterials.U_Quantity = DataManager.Data.Quantity;
                costedBillOfMaterials.U_RevCode = DataManager.Data.RevisionCode;
                costedBillOfMaterials.U_WhsCode = DataManager.Data.WarehouseCode;
                costedBillOfMaterials.U_Yield = DataManager.Data.Yield;
                costedBillOfMaterials.U_TCMaterial = DataManager.Data.Costing.TcMaterial;
                costedBillOfMaterials.U_TCResources = DataManager.Data.Costing.TcResources;
                costedBillOfMaterials.U_TCFixedOH = DataManager.Data.Costing.TcFixedOverHead;
                costedBillOfMaterials.U_TCVariableOH = DataManager.Data.Costing.TcVariableOverHead;
                costedBillOfMaterials.U_TCTotal = DataManager.Data.Costing.TcTotal;
                // Each cost bucket is stored both as an amount and as a share of TcTotal computed
                // by GetPercentage.
                costedBillOfMaterials.U_TCMaterialPrct = GetPercentage(DataManager.Data.Costing.TcMaterial,
                    DataManager.Data.Costing.TcTotal);
                costedBillOfMaterials.U_TCResourcesPrct = GetPercentage(DataManager.Data.Costing.TcResources,
                    DataManager.Data.Costing.TcTotal);
                costedBillOfMaterials.U_TCFixedOHPrct = GetPercentage(DataManager.Data.Costing.TcFixedOverHead,
                    DataManager.Data.Costing.TcTotal);
                costedBillOfMaterials.U_TCVariableOHPrct = GetPercentage(DataManager.Data.Costing.TcVariableOverHead,
                    DataManager.Data.Costing.TcTotal);
                costedBillOfMaterials.U_RtgCode = routingCode;
                costedBillOfMaterials.U_CostCategoryCode = CostCategoryCode;
                costedBillOfMaterials.U_UseRealRMCosts = UseRealRawMaterialCosts;
                costedBillOfMaterials.U_UseFGBatchSize = UseFinalGoodBatchSize;
                costedBillOfMaterials.U_UseCPCosts = UseOwnCoproductCosts;
                costedBillOfMaterials.U_UseSCCosts = UseOwnScrapCosts;

                int level = 0;
                int lineId = 0;

                var row = GetRowData(DataManager.Data, lineId, 1, DataManager.BillOfMaterialsCode, 1d);
                row["Type"] = ItemType.FinalGood.ToString();

                // Fills the line at the last index of Lines; the Lines.Add call below then appends
                // a new line, so the component lines start on a fresh entry.
                costedBillOfMaterials.Lines.SetCurrentLine(costedBillOfMaterials.Lines.Count - 1);
                costedBillOfMaterials.Lines.U_LineLevel = level;
                costedBillOfMaterials.Lines.U_LineType = LineType.FinalGood;
                costedBillOfMaterials.Lines.U_BomCode = GetBillOfMaterialsCode(DataManager.Data.ItemCode,
                    DataManager.Data.RevisionCode);
                costedBillOfMaterials.Lines.U_BomItemType = "HR";
                CopyData(row, ref costedBillOfMaterials, false);
                costedBillOfMaterials.Lines.Add();

                // The counters move to lineId 1 and level 1 before recursion, so children sit one
                // level below the final good at level 0; both are passed by ref so the overload
                // can keep advancing them.
                lineId++;
                level++;
                SaveData(ref level, DataManager.Data, ref costedBillOfMaterials, ref lineId, switchRouting,
                    routingCode, 1d);
                // Nothing is saved until this Add, after the header and every line are filled.
                costedBillOfMaterials.Add();
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same line tree into the caller's list without creating or saving a document;
        /// routing switching is off and the routing code is empty.
        /// </summary>
        internal void SaveData(ref List<CostedBomLine> lines)
        {
            try
            {
                int level = 0;
                int lineId = 0;

                var row = GetRowData(DataManager.Data, lineId, 1, DataManager.BillOfMaterialsCode, 1d);
                row["Type"] = ItemType.FinalGood.ToString();

                var line = new CostedBomLine();
                line.U_LineLevel = level;
                line.U_LineType = "FG";
                line.U_BomCode = GetBillOfMaterialsCode(DataManager.Data.ItemCode, DataManager.Data.RevisionCode);
                line.U_BomItemType = "HR";
                CopyData(row, ref line, false);
                lines.Add(line);

                lineId++;
                level++;
                SaveData(ref level, DataManager.Data, ref lines, ref lineId, false, "", 1d);
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
