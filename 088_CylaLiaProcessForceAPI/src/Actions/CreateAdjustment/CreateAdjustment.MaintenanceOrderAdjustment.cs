/*
 * Records, on a maintenance order's Documents rows, the inventory document that reverses an
 * earlier goods receipt or issue, and adjusts the matching material quantities.
 * UpdateWithMainForMainenenceOrder takes the first pending entry in documentNumbers and loads the
 * inventory document it names. It walks that document's lines alongside the recordset rows and
 * consumes one documentsToAdjust entry per matched row. It then saves MaintenanceOrder and drops
 * the entry, so repeated calls work through the pending entries in order. The remaining helpers
 * map operation codes, append blank Documents rows and look up related journal entries.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Exceptions;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    partial class CreateAdjustment
    {
        #region Private Methods

        private void UpdateWithMainForMainenenceOrder(SAPbobsCOM.Documents inventoryDocument, CTRecordset oRecordSet)
        {
            // documentNumbers maps a source entry to an inner collection, and only the inner
            // collection's first pair is used here: its key is the reversing inventory document to
            // load.
            var docEntry = documentNumbers.FirstOrDefault().Key;
            var posDocEntry = documentNumbers[docEntry].FirstOrDefault().Key;
            var posDocNum = documentNumbers[docEntry].FirstOrDefault().Value;

            inventoryDocument.GetByKey(posDocEntry);

            if (inventoryDocument != null)
            {
                oRecordSet.MoveFirst();
                int docNum = inventoryDocument.DocNum;
                int lines = inventoryDocument.Lines.Count;
                int itemLine = -1;
                int previousItemLine = -1;
                for (int i = 0; i < lines; i++)
                {
                    // Rows are read in the same order as the document lines, so the recordset
                    // cursor has to stay in step with i.
                    itemLine = oRecordSet.Fields.Item("U_ItemLine").Value;
                    // A row belongs to this document only when its reversed type matches. For
                    // example, a row of type "60" maps through SetOperationType to "59" and then
                    // to oInventoryGenEntry. Any other row is skipped, and i is decremented so the
                    // same document line waits for the next row.
                    if (inventoryDocument.DocObjectCode != this.GetObjectType(this.SetOperationType(oRecordSet.Fields.Item("U_OperType").Value)))
                    {
                        oRecordSet.MoveNext();
                        i--;
                        continue;
                    }

                    var currentDocumentsRecord = documentsToAdjust.FirstOrDefault();

                    AddMaintenanceOrderDocumentsLine();
                    inventoryDocument.Lines.SetCurrentLine(i);

                    var document = MaintenanceOrder.Documents as Documents.PlantMaintenance.MaintenanceOrder.Document;
                    document.U_OperEntry = posDocEntry;
                    document.U_OperType = this.SetOperationType(oRecordSet.Fields.Item("U_OperType").Value);
                    // U_OperType and U_OperLine describe the new reversing document, while the
                    // U_Adjust fields keep the original row's entry, unswapped type and line.
                    document.U_OperLine = inventoryDocument.Lines.LineNum;
                    document.U_ItemCode = oRecordSet.Fields.Item("ItemCode").Value;
                    document.U_ItemType = oRecordSet.Fields.Item("U_ItemType").Value;
                    document.U_ItemLine = (int)oRecordSet.Fields.Item("U_ItemLine").Value;
                    document.U_Quantity = inventoryDocument.Lines.Quantity;
                    document.U_WhsCode = oRecordSet.Fields.Item("Warehouse").Value;
                    document.U_AdjustEntry = oRecordSet.Fields.Item("U_OperEntry").Value;
                    document.U_AdjustType = oRecordSet.Fields.Item("U_OperType").Value;
                    document.U_AdjustLine = oRecordSet.Fields.Item("U_OperLine").Value;

                    if (timeBookingAdjustment.ContainsKey(docEntry))
                    {
                        document.U_TimeEntry = this.timeBookingAdjustment[docEntry];
                    }
                    // The residual quantity is copied only on the first row of each item line.
                    // previousItemLine is advanced only for "HR" rows, so a material row always
                    // gets its residual.
                    if (previousItemLine != itemLine)
                    {
                        document.U_ResidualQty = oRecordSet.Fields.Item("U_ResidualQty").Value;
                    }
                    if (document.U_ItemType == "HR")
                        previousItemLine = itemLine;

                    // Only material lines touch the Materials grid: each row whose U_LineNum
                    // equals the item line has its actual quantity reduced by the reversed
                    // quantity.
                    switch (MaintenanceOrder.Documents.U_ItemType)
                    {
                        case "MA":
                            var Count = MaintenanceOrder.Materials.Count;
                            for (int j = 0; j < Count; j++)
                            {
                                MaintenanceOrder.Materials.SetCurrentLine(j);
                                if (MaintenanceOrder.Materials.U_LineNum == document.U_ItemLine)
                                {
                                    MaintenanceOrder.Materials.U_ActualQty -= document.U_Quantity;
                                    // This clamps at zero. For example, an actual quantity of 5
                                    // reversed by 8 gives -3, which is stored as 0.
                                    if (MaintenanceOrder.Materials.U_ActualQty < 0)
                                        MaintenanceOrder.Materials.U_ActualQty = 0;
                                    // This subtracts the residual held on the Documents row just
                                    // filled in above.
                                    MaintenanceOrder.Materials.U_ResidualQty -= MaintenanceOrder.Documents.U_ResidualQty;
                                }
                            }
                            break;
                    }

                    documentsToAdjust.Remove(currentDocumentsRecord);
                    oRecordSet.MoveNext();
                }

                // A pending non-stock reference adds one extra row of type "30" with no item or
                // quantity. The reference is then cleared so a later call does not add the row
                // again.
                if (NonStockItemAdjustmentReferences != null)
                {
                    AddMaintenanceOrderDocumentsLine();
                    var document = MaintenanceOrder.Documents as Documents.PlantMaintenance.MaintenanceOrder.Document;

                    document.U_OperEntry = NonStockItemAdjustmentReferences.Item2;
                    document.U_OperType = "30";
                    document.U_OperLine = 0;
                    document.U_ItemCode = string.Empty;
                    document.U_ItemType = "MA";
                    document.U_ItemLine = 0;
                    document.U_Quantity = 0;
                    document.U_WhsCode = string.Empty;
                    document.U_AdjustEntry = NonStockItemAdjustmentReferences.Item1;
                    document.U_AdjustType = "30";
                    document.U_AdjustLine = 0;
                    NonStockItemAdjustmentReferences = null;

                    this.UpdateServicemanOrderQuantities();
                }

                // Every row added above is saved in one update, and a non-zero result is raised
                // together with the company's last error text.
                var result = MaintenanceOrder.Update();
                if (result != 0)
                    throw new Exception(string.Format("Can't update Maintenance Order documents. {0}: {1}", result, ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));

                // This removes the processed entry so the next call starts from the following one;
                // it happens only after a successful update.
                documentNumbers.Remove(docEntry);
            }
        }

        /// <summary>
        /// Any code other than "59", including the empty string from SetOperationType, maps to a
        /// goods issue.
        /// </summary>
        private BoObjectTypes GetObjectType(string objectCode)
        {
            if (objectCode == "59")
                return BoObjectTypes.oInventoryGenEntry;
            else
                return BoObjectTypes.oInventoryGenExit;
        }

        /// <summary>
        /// This swaps "59" and "60" to give the opposite operation type, and returns an empty
        /// string for anything else.
        /// </summary>
        private string SetOperationType(string operationType)
        {
            if (operationType.Equals("59"))
            {
                return "60";
            }
            else if (operationType.Equals("60"))
            {
                return "59";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Both "59" and "60" read DocNum from OIGE by DocEntry; any other type returns 0 without a
        /// query.
        /// </summary>
        private int GetOperationDocNum(string operationType, int operationDocEntry)
        {
            if (operationType.Equals("60"))
            {
                return QueryManager.ExecuteSimpleQuery<int>(Token, "OIGE", "DocNum", "DocEntry", operationDocEntry);
            }
            else if (operationType.Equals("59"))
            {
                return QueryManager.ExecuteSimpleQuery<int>(Token, "OIGE", "DocNum", "DocEntry", operationDocEntry);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This moves to the last Documents row and appends a new row only when that one is filled,
        /// so a blank trailing row is reused.
        /// </summary>
        private void AddMaintenanceOrderDocumentsLine()
        {
            var rowCount = MaintenanceOrder.Documents.Count;
            MaintenanceOrder.Documents.SetCurrentLine(rowCount - 1);
            if (MaintenanceOrder.Documents.IsRowFilled())
                MaintenanceOrder.Documents.Add();
        }

        /// <summary>
        /// This builds a separate QueryManager that hides the member of the same name, finds the
        /// journal entry whose U_TransType and U_BaseRef match, and returns the TransId of the
        /// first row found, or -1 when there is none.
        /// </summary>
        protected int GetSettlementCostsByTypeJournalEntryTransId(string transType, int BaseRef)
        {
            var QueryManager = new QueryManager();
            QueryManager.SimpleTableName = "OJDT";
            QueryManager.SetSimpleResultFields(new string[] { "TransId" });
            QueryManager.SetSimpleWhereFields(new string[] { "U_TransType", "U_BaseRef" });
            using (var rs = QueryManager.ExecuteSimpleParameters(Token, transType, BaseRef))
            {
                if (rs.RecordCount > 0)
                    return Convert.ToInt32(rs.Fields.Item("TransId").Value);
                else
                    return -1;
            }
        }
        #endregion
    }
}
