/*
 * Reverses stock postings against a maintenance order or a manufacturing order. Both update
 * methods take the first entry of documentNumbers and load the inventory document it names. They
 * walk that document's lines alongside a recordset of adjustment rows and subtract each line's
 * quantity from the matching order line, discarding one documentsToAdjust record per matched line.
 * They then save the order and drop the documentNumbers entry. NonStockItemAdjustmentReferences
 * and UpdateServicemanOrderQuantities handle non-stock items, whose actual quantities follow the
 * manufacturing order's actual quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using StructureMap;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        /// <summary>
        /// Writes one MaintenanceOrder.Documents line per matched inventory line, linking the new
        /// document to the original operation, and reduces the matching material quantities.
        /// Callers must leave at least one entry in documentNumbers.
        /// </summary>
        private void UpdateWithBackFlushForMainenenceOrder(SAPbobsCOM.Documents inventoryDocument, CTRecordset oRecordSet)
        {
            // Only the first pair of the first documentNumbers entry is processed per call; the
            // pair's key is the document entry and its value the type code.
            int _internalKey = documentNumbers.FirstOrDefault().Key;
            int docEntry = documentNumbers[_internalKey].FirstOrDefault().Key;
            string docType = documentNumbers[_internalKey].FirstOrDefault().Value;

            // Any type code other than these two leaves the inventoryDocument argument unchanged.
            switch (docType)
            {
                case "60":
                    inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                    break;
                case "59":
                    inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                    break;
            }
            inventoryDocument.GetByKey(docEntry);
            if (inventoryDocument != null)
            {
                oRecordSet.MoveFirst();
                int inventoryDocNum = inventoryDocument.DocNum;
                int linesCount = inventoryDocument.Lines.Count;
                int residualQtyLineNumber = -1;
                int currentResidualQtyLineNumber = -1;


                // i counts inventory lines only. A recordset row of the wrong type is skipped by
                // moving the recordset and undoing the increment, so matching rows pair with
                // document lines in order.
                for (int i = 0; i < linesCount; i++)
                {
                    // Read before the type check, so a skipped row still updates this value.
                    residualQtyLineNumber = oRecordSet.Fields.Item("U_ItemLine").Value;
                    bool isCorrectType = inventoryDocument.DocObjectCode == GetObjectType(SetOperationType(oRecordSet.Fields.Item("U_OperType").Value));
                    if (!isCorrectType)
                    {
                        oRecordSet.MoveNext();
                        i -= 1;
                        continue;
                    }

                    AddMaintenanceOrderDocumentsLine();
                    inventoryDocument.Lines.SetCurrentLine(i);

                    // One documentsToAdjust record is taken from the front and removed per matched
                    // line.
                    DocumentsRecord docRecord = documentsToAdjust.FirstOrDefault();
                    var documentLine = (Document)MaintenanceOrder.Documents;

                    // The Oper fields point at the new inventory document line, while the Adjust
                    // fields keep the operation entry, type and line read from the recordset row.
                    documentLine.U_OperEntry = docEntry;
                    documentLine.U_OperType = SetOperationType(oRecordSet.Fields.Item("U_OperType").Value);
                    documentLine.U_OperLine = inventoryDocument.Lines.LineNum;
                    documentLine.U_ItemCode = oRecordSet.Fields.Item("ItemCode").Value;
                    documentLine.U_ItemType = oRecordSet.Fields.Item("U_ItemType").Value;
                    documentLine.U_ItemLine = (int)oRecordSet.Fields.Item("U_ItemLine").Value;
                    documentLine.U_Quantity = inventoryDocument.Lines.Quantity;
                    documentLine.U_WhsCode = oRecordSet.Fields.Item("Warehouse").Value;
                    documentLine.U_AdjustEntry = oRecordSet.Fields.Item("U_OperEntry").Value;
                    documentLine.U_AdjustType = oRecordSet.Fields.Item("U_OperType").Value;
                    documentLine.U_AdjustLine = oRecordSet.Fields.Item("U_OperLine").Value;
                    if (currentResidualQtyLineNumber != residualQtyLineNumber)
                    {
                        documentLine.U_ResidualQty = oRecordSet.Fields.Item("U_ResidualQty").Value;
                    }
                    currentResidualQtyLineNumber = residualQtyLineNumber;
                    // Only "MA" lines change order quantities; other item types just record the
                    // document line.
                    switch (MaintenanceOrder.Documents.U_ItemType)
                    {
                        case "MA":
                            {
                                var materialsCount = MaintenanceOrder.Materials.Count;
                                for (var materialLine = 0; materialLine < materialsCount; materialLine++)
                                {
                                    MaintenanceOrder.Materials.SetCurrentLine(materialLine);
                                    var materialsLineNumber = MaintenanceOrder.Materials.U_LineNum;
                                    if (materialsLineNumber == documentLine.U_ItemLine)
                                    {
                                        // Actual quantity is floored at zero: 4 minus 6 gives 0,
                                        // not -2. The residual subtraction below has no floor.
                                        MaintenanceOrder.Materials.U_ActualQty -= documentLine.U_Quantity;
                                        if (MaintenanceOrder.Materials.U_ActualQty < 0)
                                        {
                                            MaintenanceOrder.Materials.U_ActualQty = 0;
                                        }

                                        MaintenanceOrder.Materials.U_ResidualQty -= MaintenanceOrder.Documents.U_ResidualQty;
                                    }
                                }
                                break;
                            }
                    }

                    documentsToAdjust.Remove(docRecord);
                    oRecordSet.MoveNext();
                }
                // Adds one extra line of operation type "30" for the non-stock adjustment. Item2
                // is stored as the operation entry and Item1 as the adjustment entry. The
                // reference is cleared afterwards so the line is written only once.
                if (NonStockItemAdjustmentReferences != null)
                {
                    AddMaintenanceOrderDocumentsLine();
                    var documentsLine = (Document)MaintenanceOrder.Documents;
                    documentsLine.U_OperEntry = NonStockItemAdjustmentReferences.Item2;
                    documentsLine.U_OperType = "30";
                    documentsLine.U_OperLine = 0;
                    documentsLine.U_ItemCode = string.Empty;
                    documentsLine.U_ItemType = "IT";
                    documentsLine.U_ItemLine = 0;
                    documentsLine.U_Quantity = 0;
                    documentsLine.U_WhsCode = string.Empty;
                    documentsLine.U_AdjustEntry = NonStockItemAdjustmentReferences.Item1;
                    documentsLine.U_AdjustType = "30";
                    documentsLine.U_AdjustLine = 0;

                    NonStockItemAdjustmentReferences = null;

                    UpdateServicemanOrderQuantities();
                }
                // A non-zero return is a failure. The exception carries the code and the company's
                // last error description, and the documentNumbers entry is kept.
                int ret = MaintenanceOrder.Update();
                if (ret != 0)
                {
                    throw new Exception(String.Format("Can't update Maintenance Order documents. {0}: {1}", ret, ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                }

                documentNumbers.Remove(_internalKey);
            }
        }

        /// <summary>
        /// Recomputes actual quantities of manufacturing order items that are not stock items and
        /// whose issue type is not "M". When the order's actual quantity is zero, all such items
        /// are set to zero. Otherwise "F" items keep their value and the others become Result /
        /// Quantity × ActualQty, rounded to the quantity precision. Example: Result 10, Quantity 5,
        /// ActualQty 2 gives 4.
        /// </summary>
        private void UpdateServicemanOrderQuantities()
        {
            var items = ManufacturingOrder.Items.Where(p => p.U_IssueType != "M" && !CylaLia.ProcessForce.API.Tools.ItemUtils.IsStockItem(Token, p.U_ItemCode)).ToArray();
            var isClosed = ManufacturingOrder.U_ActualQty == 0;
            foreach (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderItems item in items)
            {
                if (item.U_IssueType == "F")
                {
                    if (isClosed)
                        item.U_ActualQty = 0;
                }
                else if (isClosed)
                    item.U_ActualQty = 0;
                else
                    item.U_ActualQty = Math.Round((item.U_Result / ManufacturingOrder.U_Quantity * ManufacturingOrder.U_ActualQty), CylaLia.Core.DI.Tools.ItemUtils.GetQuantity_Precision(Token));
            }
        }

        /// <summary>
        /// Manufacturing-order counterpart of the maintenance method. It uses the inventoryDocument
        /// passed in without choosing its type, and it changes HR, IT, CP and SC lines rather than
        /// writing document lines.
        /// </summary>
        private void UpdateWithMain(SAPbobsCOM.Documents inventoryDocument, CTRecordset oRecordSet)
        {
            int _internalKey = documentNumbers.FirstOrDefault().Key;
            int docEntry = documentNumbers[_internalKey].FirstOrDefault().Key;
            string docType = documentNumbers[_internalKey].FirstOrDefault().Value;

            inventoryDocument.GetByKey(docEntry);
            if (inventoryDocument != null)
            {
                oRecordSet.MoveFirst();
                int linesCount = inventoryDocument.Lines.Count;
                int lineNr = -1;
                int currentResidualQtyLineNumber = -1;
                for (int i = 0; i < linesCount; i++)
                {
                    string operationType = oRecordSet.Fields.Item("U_OperType").Value;
                    string pfoperationType = SetOperationType(operationType);
                    // Unlike the maintenance path, a row whose operation type maps to an empty
                    // value is also treated as not matching.
                    bool isCorrectType = !string.IsNullOrEmpty(pfoperationType) && inventoryDocument.DocObjectCode == GetObjectType(pfoperationType);
                    if (!isCorrectType)
                    {
                        oRecordSet.MoveNext();
                        i -= 1;
                        continue;
                    }

                    DocumentsRecord docRecord = documentsToAdjust.FirstOrDefault();
                    inventoryDocument.Lines.SetCurrentLine(i);

                    string itemType = oRecordSet.Fields.Item("U_ItemType").Value;
                    double quantity = inventoryDocument.Lines.Quantity;
                    lineNr = oRecordSet.Fields.Item("U_ItemLine").Value;
                    // Defaults to zero, so a repeated item line subtracts no further residual
                    // quantity. Only the first row of a run of equal item lines carries it.
                    double currentResidualQty = 0.0;

                    if (currentResidualQtyLineNumber != lineNr)
                    {
                        currentResidualQty = oRecordSet.Fields.Item("U_ResidualQty").Value;
                    }
                    currentResidualQtyLineNumber = lineNr;
                    // "HR" reduces the order's own actual quantity with no zero floor. "IT"
                    // reduces the matching item line and its residual. "CP" and "SC" reduce the
                    // matching line only. Each floored case stops at zero. Other types change
                    // nothing, but their record is still removed.
                    switch (itemType)
                    {
                        case "HR":
                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder)ManufacturingOrder).U_ActualQty -= inventoryDocument.Lines.Quantity;
                            break;

                        case "IT":
                            var itemCount = ManufacturingOrder.Items.Count;
                            for (Int32 i1 = 0; i1 < itemCount; i1++)
                            {
                                ManufacturingOrder.Items.SetCurrentLine(i1);
                                if (ManufacturingOrder.Items.U_LineNum == lineNr)
                                {
                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderItems)ManufacturingOrder.Items).U_ActualQty -= quantity;
                                    if (ManufacturingOrder.Items.U_ActualQty < 0)
                                    {
                                        ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderItems)ManufacturingOrder.Items).U_ActualQty = 0;
                                    }

                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderItems)ManufacturingOrder.Items).U_ResidualQty -= currentResidualQty;
                                }
                            }
                            break;

                        case "CP":
                            var coProdCount = ManufacturingOrder.Coproducts.Count;
                            for (int i1 = 0; i1 < coProdCount; i1++)
                            {
                                ManufacturingOrder.Coproducts.SetCurrentLine(i1);
                                if (ManufacturingOrder.Coproducts.U_LineNum == lineNr)
                                {
                                    ManufacturingOrder.Coproducts.U_ActualQty -= quantity;
                                    if (ManufacturingOrder.Coproducts.U_ActualQty < 0)
                                    {
                                        ManufacturingOrder.Coproducts.U_ActualQty = 0;
                                    }
                                }
                            }
                            break;

                        case "SC":
                            var scrapCount = ManufacturingOrder.Scraps.Count;
                            for (int i1 = 0; i1 < scrapCount; i1++)
                            {
                                ManufacturingOrder.Scraps.SetCurrentLine(i1);
                                if (ManufacturingOrder.Scraps.U_LineNum == lineNr)
                                {
                                    ManufacturingOrder.Scraps.U_ActualQty -= quantity;
                                    if (ManufacturingOrder.Scraps.U_ActualQty < 0)
                                    {
                                        ManufacturingOrder.Scraps.U_ActualQty = 0;
                                    }
                                }
                            }
                            break;
                    }

                    documentsToAdjust.Remove(docRecord);
                    oRecordSet.MoveNext();
                }
                // Here the non-stock reference is only cleared; no document line is written for
                // it.
                if (NonStockItemAdjustmentReferences != null)
                {
                    NonStockItemAdjustmentReferences = null;
                }
                // Runs after the "HR" subtractions, so the closed check and the proportional
                // quantities use the reduced order actual quantity.
                UpdateServicemanOrderQuantities();

                // On failure the exception reports the code and last error, and the
                // documentNumbers entry stays in place.
                int ret = ManufacturingOrder.Update();
                if (ret != 0)
                {
                    string err = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    throw new Exception(String.Format("Can't update Manufacturing Order documents. {0}: {1}", ret, ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                }
                documentNumbers.Remove(_internalKey);
            }

        }
    }
}
