/*
 * Subtracts quantities from a manufacturing order when an adjustment is posted against it, as part
 * of the partial CreateAdjustment class. HasBackflush and HasBackflushType60 check
 * documentsCollection for records tied to an operation entry, and only for goods receipt
 * adjustments. UpdateManufacturingOrder and UpdateMainenenceOrder create an inventory document
 * object based on the adjustment type and pass it, with the recordset, to a main update. For a
 * goods receipt with a second recordset row and the type-60 flag set, they then run a backflush
 * update. UpdateWithBackFlush loads the inventory document named by the first entry of
 * documentNumbers, subtracts its line quantities from the order's lines, saves the order and drops
 * that entry.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment {
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment {

        #region "Methods"
        /// <summary>
        /// Returns true only for a goods receipt adjustment when any record in documentsCollection
        /// has a BaseOperationEntry equal to operEntry. Any other adjustment type returns false
        /// without scanning.
        /// </summary>
        protected bool HasBackflush(int operEntry, AdjustmentEnums.AdjustmentType adjustmentType) {
            bool hasbackflush = false;

            if (adjustmentType == AdjustmentEnums.AdjustmentType.GoodsReceipt) {
                foreach (DocumentsRecord rec in documentsCollection) {
                    if (rec.BaseOperationEntry == operEntry) {
                        hasbackflush = true;
                        break;
                    }
                }
            }
            return hasbackflush;
        }

        /// <summary>
        /// Same scan as HasBackflush, but a record must also have OperationType "60" to count.
        /// </summary>
        protected bool HasBackflushType60(int operEntry, AdjustmentEnums.AdjustmentType adjustmentType) {
            bool hasBackflushType60 = false;

            if (adjustmentType == AdjustmentEnums.AdjustmentType.GoodsReceipt) {
                foreach (DocumentsRecord rec in documentsCollection) {
                    if ((rec.BaseOperationEntry == operEntry) && (rec.OperationType == "60")) {
                        hasBackflushType60 = true;
                        break;
                    }
                }
            }
            return hasBackflushType60;
        }

        /// <summary>
        /// A goods receipt adjustment is applied through an oInventoryGenExit (goods issue) object
        /// and a goods issue adjustment through an oInventoryGenEntry (goods receipt) object.
        /// Either way, the main update runs against the recordset.
        /// </summary>
        private void UpdateManufacturingOrder(AdjustmentEnums.AdjustmentType adjustmenttype, CTRecordset oRecordSet, bool backflushType60) {
            SAPbobsCOM.Documents inventoryDocument = null;
            if (adjustmenttype == AdjustmentEnums.AdjustmentType.GoodsReceipt) {
                int count = oRecordSet.RecordCount;
                // Row 0 runs the main update. Row 1 runs the backflush update only when
                // backflushType60 is set, and then returns, so later rows are never visited. An
                // empty recordset changes nothing.
                for (int i = 0; i < count; i++) {
                    if (i == 0) {
                        inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                        UpdateWithMain(inventoryDocument, oRecordSet);
                    } else if ((i == 1) & backflushType60) {
                        UpdateWithBackFlush(inventoryDocument, oRecordSet);
                        return;
                    }
                }
            } else if (adjustmenttype == AdjustmentEnums.AdjustmentType.GoodsIssue) {
                inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                UpdateWithMain(inventoryDocument, oRecordSet);
            }
        }

        /// <summary>
        /// Same branching as UpdateManufacturingOrder, but it calls the maintenance order variants
        /// of the main and backflush updates.
        /// </summary>
        private void UpdateMainenenceOrder(AdjustmentEnums.AdjustmentType adjustmenttype, CTRecordset oRecordSet, bool backflushType60) {
            SAPbobsCOM.Documents inventoryDocument = null;
            if (adjustmenttype == AdjustmentEnums.AdjustmentType.GoodsReceipt) {
                int count = oRecordSet.RecordCount;
                for (int i = 0; i < count; i++) {
                    if (i == 0) {
                        inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                        UpdateWithMainForMainenenceOrder(inventoryDocument, oRecordSet);
                    } else if ((i == 1) & backflushType60) {
                        UpdateWithBackFlushForMainenenceOrder(inventoryDocument, oRecordSet);
                        return;
                    }
                }
            } else if (adjustmenttype == AdjustmentEnums.AdjustmentType.GoodsIssue) {
                inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                UpdateWithMainForMainenenceOrder(inventoryDocument, oRecordSet);
            }
        }


        /// <summary>
        /// Only the first entry of documentNumbers is used. Its value holds a document key and a
        /// base type string, and that entry is removed at the end, so each call moves on to the
        /// next entry.
        /// </summary>
        private void UpdateWithBackFlush(SAPbobsCOM.Documents inventoryDocument, CTRecordset oRecordSet) {
            int firstKey = documentNumbers.FirstOrDefault().Key;
            int secondKey = documentNumbers[firstKey].FirstOrDefault().Key;
            string baseDocumentType = documentNumbers[firstKey].FirstOrDefault().Value;
            // Base type "60" replaces the document with an oInventoryGenEntry object and "59" with
            // an oInventoryGenExit object. Any other value keeps the object passed in.
            switch (baseDocumentType) {
                case "60":
                    inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                    break;

                case "59":
                    inventoryDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                    break;

                default:
                    break;
            }

            inventoryDocument.GetByKey(secondKey);

            if (inventoryDocument != null) {
                // Processing restarts from the first recordset row, because rows are paired with
                // document lines in order.
                oRecordSet.MoveFirst();
                int countOfLines = inventoryDocument.Lines.Count;
                int lineNumber = -1;
                int currentLineNumber = -1;
                for (int i = 0; i < countOfLines; i++) {
                    string operationType = oRecordSet.Fields.Item("U_OperType").Value;
                    string objectTypeToFind = SetOperationType(operationType);
                    if ((string.IsNullOrEmpty(objectTypeToFind)) || (inventoryDocument.DocObjectCode != GetObjectType(objectTypeToFind))) {
                        oRecordSet.MoveNext();
                        i--;
                        continue;
                    }
                    inventoryDocument.Lines.SetCurrentLine(i);
                    // Each processed line removes one record from the front of documentsToAdjust.
                    DocumentsRecord recordToAdjust = documentsToAdjust.FirstOrDefault();


                    string itemType = oRecordSet.Fields.Item("U_ItemType").Value;
                    double unitQuantity = inventoryDocument.Lines.Quantity;
                    lineNumber = oRecordSet.Fields.Item("U_ItemLine").Value;

                    double residualQuantity = 0;

                    if (currentLineNumber != lineNumber) {
                        residualQuantity = oRecordSet.Fields.Item("U_ResidualQty").Value;
                    }
                    currentLineNumber = lineNumber;
                    // HR lowers the order header's actual quantity without a floor. IT lowers the
                    // actual quantity of the item line whose U_LineNum matches (floored at 0) and
                    // also its residual quantity. CP and SC lower the matching co-product or scrap
                    // line, floored at 0.
                    switch (itemType) {
                        case "HR":
                            ((global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder)ManufacturingOrder).U_ActualQty -= inventoryDocument.Lines.Quantity;
                            break;

                        case "IT":
                            int linesCount = ManufacturingOrder.Items.Count;
                            for (int cnt = 0; cnt < linesCount; cnt++) {
                                ManufacturingOrder.Items.SetCurrentLine(cnt);
                                if (ManufacturingOrder.Items.U_LineNum == lineNumber) {
                                    ((ManufacturingOrderItems)ManufacturingOrder.Items).U_ActualQty -= unitQuantity;
                                    if (ManufacturingOrder.Items.U_ActualQty < 0) {
                                        ((ManufacturingOrderItems)ManufacturingOrder.Items).U_ActualQty = 0;
                                    }
                                    ((ManufacturingOrderItems)ManufacturingOrder.Items).U_ResidualQty -= residualQuantity;
                                }
                            }
                            break;

                        case "CP":
                            int coProductsCount = ManufacturingOrder.Coproducts.Count;
                            for (int cnt = 0; cnt < coProductsCount; cnt++) {
                                ManufacturingOrder.Coproducts.SetCurrentLine(cnt);
                                if (ManufacturingOrder.Coproducts.U_LineNum == lineNumber) {
                                    ManufacturingOrder.Coproducts.U_ActualQty -= unitQuantity;
                                    if (ManufacturingOrder.Coproducts.U_ActualQty < 0) {
                                        ManufacturingOrder.Coproducts.U_ActualQty = 0;
                                    }
                                }
                            }
                            break;

                        case "SC":
                            int scrapsCount = ManufacturingOrder.Scraps.Count;
                            for (int cnt = 0; cnt < scrapsCount; cnt++) {
                                ManufacturingOrder.Scraps.SetCurrentLine(cnt);
                                if (ManufacturingOrder.Scraps.U_LineNum == lineNumber) {
                                    ManufacturingOrder.Scraps.U_ActualQty -= unitQuantity;
                                    if (ManufacturingOrder.Scraps.U_ActualQty < 0) {
                                        ManufacturingOrder.Scraps.U_ActualQty = 0;
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }

                    documentsToAdjust.Remove(recordToAdjust);
                    oRecordSet.MoveNext();
                }
                // The non-stock item references are cleared once the lines have been applied.
                if (NonStockItemAdjustmentReferences != null) {
                    NonStockItemAdjustmentReferences = null;
                }

                // Serviceman order quantities are updated before the order is saved, so the save
                // includes them.
                UpdateServicemanOrderQuantities();
                // A non-zero return code from Update throws with that code and the company's last
                // error description. In that case the documentNumbers entry is not removed.
                int ret = ManufacturingOrder.Update();
                if (ret != 0) {
                    throw new System.Exception(string.Format("Can't update Manufacturing Order documents. {0}: {1}", ret, ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                }

                documentNumbers.Remove(firstKey);
            }
        }
        #endregion
    }
}
