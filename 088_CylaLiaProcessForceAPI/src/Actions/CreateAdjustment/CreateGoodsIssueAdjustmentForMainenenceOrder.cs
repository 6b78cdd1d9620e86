/*
 * Builds one goods receipt that reverses material issued to a maintenance order, and optionally a
 * journal entry that reverses the related settlement costs. DoAction starts at the first row of
 * the shared RecordSet to load the maintenance order and the earlier settlement journal entry. It
 * then walks every row and turns each operation-type "60" row into a receipt line with serial,
 * batch and bin details. For rows where settlement posting applies, it collects paired reversal
 * lines in a helper journal-entry structure. After the loop it adds the receipt, and only if that
 * succeeds does it copy the collected lines into a real journal entry, post it, and record the new
 * documents in references and documentNumbers.
 */
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    /// <summary>
    /// Reversal action for maintenance orders that fills one receipt document from the rows of the
    /// inherited RecordSet, using the inherited date, memo, series and serial/batch helpers.
    /// </summary>
    class CreateGoodsIssueAdjustmentForMainenenceOrder : CreateAdjustment
    {
        /// <summary>
        /// Maintenance order loaded at the start of DoAction; its DocNum and DocEntry are stamped
        /// on the receipt header, on each line and on the reversal journal entry.
        /// </summary>
        private CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder maintenanceOrder;

        public CreateGoodsIssueAdjustmentForMainenenceOrder()
        { }

        /// <summary>
        /// Returns true whenever no exception escapes. documentNumer receives a List&lt;int&gt;
        /// holding the new receipt key, or an empty list when no type-60 row was found.
        /// </summary>
        public override Boolean DoAction(out object documentNumer)
        {
            // Assigned first so that the out value is a list even when the loop finds nothing to
            // add.
            documentNumer = new List<int>();

            var retVal = true;
            var add = false;
            var addJe = false;
            try
            {
                var successLines = true;
                // The header values below come from the first row. The loop later starts from this
                // same row, so that row is also processed as a line.
                RecordSet.MoveFirst();
                // DocEntry of the first row is used as the maintenance order key.
                int orderNumber = Convert.ToInt32(RecordSet.Fields.Item("DocEntry").Value);
                maintenanceOrder =
                    CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token,
                        CylaLia.ProcessForce.API.Core.ObjectTypes.MaintenanceOrder) as
                        CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.IMaintenanceOrder;
                maintenanceOrder.GetByKey(orderNumber.ToString());

                // U_Entry of the first row identifies the order whose type-60 settlement journal
                // entry is looked up below.
                int orderId = Convert.ToInt32(RecordSet.Fields.Item("U_Entry").Value);
                var jeMemory = new Dictionary<int, List<int>>();
                jeMemory.Clear();
                // Helper structure that gathers reversal lines during the loop. Its lines are
                // copied into a real journal entry only after the receipt has been added.
                HelpStructures.JournalEntries.IJournalEntries oJournalEntriesPD = new HelpStructures.JournalEntries.JournalEntries();

                // Transaction id of the earlier settlement journal entry. It is loaded so that its
                // TransactionCode and Series can be reused, and it is stored as U_BaseJERef on the
                // helper.
                Int32 creditDocEntry = GetSettlementCostsByTypeJournalEntryTransId("60", orderId);

                SAPbobsCOM.JournalEntries jeTransaction = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);

                jeTransaction.GetByKey(creditDocEntry);
                var localBranches = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
                var objDoc = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;
                // The configured series is applied only when one exists for type "60"; otherwise
                // Series is left unset.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("60"))
                    objDoc.Series = this.seriesForReceiptFromProduction;
                objDoc.UserFields.Fields.Item("U_FromProduction").Value = "Y";
                objDoc.DocDate = this.documentsDate;
                objDoc.TaxDate = this.TaxDate;
                objDoc.DocDueDate = this.documentsDate;
                objDoc.JournalMemo = this.JrnlMemo;
                objDoc.Comments = this.DocMemo;
                objDoc.PaymentGroupCode = -2;
                objDoc.Reference2 = maintenanceOrder.DocNum.ToString();
                objDoc.PaymentGroupCode = -2;
                // Stays -1 when branches are disabled. It is assigned to the document and to
                // journal lines only when localBranches is true.
                int branch = -1;
                if (localBranches)
                {
                    branch = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMaintenanceOrderBranchCode(Token, maintenanceOrder.DocEntry);
                    objDoc.BPL_IDAssignedToInvoice = branch;
                }

                // Company setting read from OADM.ContInvnt. When it is "Y", line totals come from
                // TransValue2; otherwise they come from the record's Issue_LineTotal.
                var isInventoryAccounting = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<String>(Token, "OADM", "ContInvnt") == "Y";
                // Becomes true once any type-60 row is seen. Without one, no receipt is added and
                // documentNumer stays empty.
                var isOK = false;

                while (!RecordSet.EoF)
                {
                    // Rows of any other operation type are skipped and only advanced by the
                    // MoveNext at the bottom.
                    if (RecordSet.Fields.Item("U_OperType").Value.ToString().Equals("60"))
                    {
                        isOK = true;
                        // add is reset for every matching record, so after the loop it reflects
                        // only the last type-60 record. Whether the reversal entry is posted is
                        // tracked separately in addJe.
                        add = false;

                        // Holds tuples of (batch number, bin abs entry, absolute quantity). It is
                        // filled only for bin-enabled warehouses, so in other warehouses no bin
                        // allocations are added.
                        var costingTransactions = new List<Tuple<string, int, double>>();
                        var itemCode = RecordSet.Fields.Item("ItemCode").Value.ToString();
                        var outQty2 = (double)RecordSet.Fields.Item("OutQty2").Value;
                        var transValue2 = (double)RecordSet.Fields.Item("TransValue2").Value;
                        var whs = RecordSet.Fields.Item("Warehouse").Value;
                        var hasWhsBins = CylaLia.ProcessForce.API.Tools.ItemUtils.CkeckBinEbabledWarehouse(Token, whs);
                        var operationLine = (int)RecordSet.Fields.Item("U_OperLine").Value;
                        var operationEntry = (int)RecordSet.Fields.Item("U_OperEntry").Value;
                        var ocrCode1 = (string)RecordSet.Fields.Item("OcrCode").Value;
                        var ocrCode2 = (string)RecordSet.Fields.Item("OcrCode2").Value;
                        var ocrCode3 = (string)RecordSet.Fields.Item("OcrCode3").Value;
                        var ocrCode4 = (string)RecordSet.Fields.Item("OcrCode4").Value;
                        var ocrCode5 = (string)RecordSet.Fields.Item("OcrCode5").Value;
                        var projectCode = (string)RecordSet.Fields.Item("PrjCode").Value;
                        string distNumber = RecordSet.Fields.Item("DistNumber").Value;
                        var serialBatchContents = (string)RecordSet.Fields.Item("SDistNumber").Value;
                        var serialNumberMem = (string)RecordSet.Fields.Item("MnfSerial").Value;
                        // A nonzero ManagedBy means serial or batch data is taken straight from
                        // this row. Zero means it is fetched per issue line through bsNumbers.
                        var debatch = RecordSet.Fields.Item("ManagedBy").Value == 0 ? "" : "batchQueue";
                        if (hasWhsBins)
                        {
                            // Reads the bin rows of the original issue line (type 60,
                            // operationEntry, operationLine). Quantities are made positive, for
                            // example -5 becomes 5; the using block disposes the record set.
                            using (var binsLocs = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetBinLoactionForDocument(Token, 60, operationEntry, operationLine))
                            {
                                for (var i = 0; i < binsLocs.RecordCount; i++)
                                {
                                    Tuple<string, int, double> costingAdd =
                                        new Tuple<string, int, double>(binsLocs.Fields.Item("DistNumber").Value,
                                            binsLocs.Fields.Item("BinAbs").Value,
                                            Math.Abs((double)binsLocs.Fields.Item("Quantity").Value));
                                    costingTransactions.Add(costingAdd);
                                    binsLocs.MoveNext();
                                }
                            }
                        }
                        // Loads the goods issue named by operationEntry. add becomes true only
                        // when that issue has a journal transaction (TransNum not 0) and the
                        // settlement decision for the item and warehouse is true; the single &
                        // evaluates both sides.
                        var productTransferLine = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                        productTransferLine.GetByKey(operationEntry);
                        if ((productTransferLine.TransNum != 0) & CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeDecision(itemCode, whs, itemCode, whs, Token))
                            add = true;
                        // Serial entries are attached to the current document line before its item
                        // fields are set. They become part of that line when objDoc.Lines.Add
                        // commits it.
                        if (this.GetManageType(itemCode) == CreateAdjustment.ManageType.BySerial)
                        {
                            if (!string.IsNullOrEmpty(debatch))
                            {
                                objDoc.Lines.SerialNumbers.InternalSerialNumber = serialBatchContents;
                                objDoc.Lines.SerialNumbers.ManufacturerSerialNumber = serialNumberMem;
                                objDoc.Lines.SerialNumbers.Quantity = 1;
                                objDoc.Lines.SerialNumbers.Add();
                            }
                            else
                            {
                                // Serials of the original issue line for outQty2 units. Each one
                                // is added with quantity 1.
                                var sNumbers = this.bsNumbers.GetSerialCollection(Token, 60, operationEntry, operationLine, itemCode, outQty2);
                                foreach (CreateAdjustment.SerialNumber serials in sNumbers)
                                {
                                    objDoc.Lines.SerialNumbers.BatchID = serials.BatchID;
                                    objDoc.Lines.SerialNumbers.ManufacturerSerialNumber =
                                        serials.ManufacturerSerialNumber;
                                    objDoc.Lines.SerialNumbers.InternalSerialNumber = serials.InternalSerialNumber;
                                    objDoc.Lines.SerialNumbers.Quantity = 1;
                                    objDoc.Lines.SerialNumbers.Add();
                                }
                            }
                        }
                        /*Batch - Start*/
                        /*Batch - Start*/
                        if (this.GetManageType(itemCode) == CreateAdjustment.ManageType.ByBatch)
                        {
                            if (!string.IsNullOrEmpty(debatch))
                            {
                                objDoc.Lines.BatchNumbers.BatchNumber = distNumber;
                                objDoc.Lines.BatchNumbers.Quantity = outQty2;
                                foreach (Tuple<string, int, double> p in costingTransactions.Where(p => p.Item1 == distNumber))
                                {
                                    objDoc.Lines.BinAllocations.BinAbsEntry = p.Item2;
                                    objDoc.Lines.BinAllocations.Quantity = p.Item3;
                                    objDoc.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                        objDoc.Lines.BatchNumbers.Count - 1;
                                    objDoc.Lines.BinAllocations.Add();
                                }
                                // Commits the batch row only after its bin allocations have
                                // referenced its index.
                                objDoc.Lines.BatchNumbers.Add();
                            }
                            else
                            {
                                var sNumbers = this.bsNumbers.GetBatchCollection(Token, 60, operationEntry, operationLine, itemCode, outQty2);
                                foreach (dynamic batches in sNumbers)
                                {
                                    objDoc.Lines.BatchNumbers.BatchNumber = batches.BatchNum;
                                    objDoc.Lines.BatchNumbers.Quantity = batches.Quantity;
                                    // Bins are matched against each returned batch's number, so
                                    // every batch gets the bin allocations recorded for it.
                                    foreach (Tuple<string, int, double> p in costingTransactions.Where(p => p.Item1 == (string)batches.BatchNum))
                                    {
                                        objDoc.Lines.BinAllocations.BinAbsEntry = p.Item2;
                                        objDoc.Lines.BinAllocations.Quantity = p.Item3;
                                        objDoc.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                            objDoc.Lines.BatchNumbers.Count - 1;
                                        objDoc.Lines.BinAllocations.Add();
                                    }
                                    objDoc.Lines.BatchNumbers.Add();
                                }
                            }
                        }

                        /*Batch - End*/
                        /*Batch - End*/
                        if (operationLine == -1)
                        {
                            RecordSet.MoveNext();
                            continue;
                        }

                        objDoc.Lines.ItemCode = itemCode.ToString();
                        // Quantity is made positive. The line total is either the record's
                        // Issue_LineTotal or the absolute TransValue2, depending on the inventory
                        // setting read above.
                        objDoc.Lines.Quantity = Math.Abs(outQty2);
                        objDoc.Lines.LineTotal = !isInventoryAccounting
                            ? RecordSet.Fields.Item("Issue_LineTotal").Value
                            : Math.Abs(transValue2);
                        objDoc.Lines.WarehouseCode = whs.ToString();
                        objDoc.Lines.ProjectCode = projectCode;
                        objDoc.Lines.CostingCode = ocrCode1;
                        objDoc.Lines.CostingCode2 = ocrCode2;
                        objDoc.Lines.CostingCode3 = ocrCode3;
                        objDoc.Lines.CostingCode4 = ocrCode4;
                        objDoc.Lines.CostingCode5 = ocrCode5;
                        objDoc.Lines.UserFields.Fields.Item("U_DocNum").Value = maintenanceOrder.DocNum.ToString();
                        objDoc.Lines.UserFields.Fields.Item("U_DocEntry").Value = maintenanceOrder.DocEntry.ToString();
                        objDoc.Lines.UserFields.Fields.Item("U_ItemType").Value = RecordSet.Fields.Item("U_ItemType").Value;
                        objDoc.Lines.UserFields.Fields.Item("U_LineNum").Value = RecordSet.Fields.Item("U_ItemLine").Value;
                        if (!string.IsNullOrEmpty(projectCode))
                        {
                            objDoc.Lines.ProjectCode = projectCode;
                        }
                        if (!string.IsNullOrEmpty(ocrCode1))
                        {
                            objDoc.Lines.CostingCode = ocrCode1;
                        }
                        if (!string.IsNullOrEmpty(ocrCode2))
                        {
                            objDoc.Lines.CostingCode2 = ocrCode2;
                        }
                        if (!string.IsNullOrEmpty(ocrCode3))
                        {
                            objDoc.Lines.CostingCode3 = ocrCode3;
                        }
                        if (!string.IsNullOrEmpty(ocrCode4))
                        {
                            objDoc.Lines.CostingCode4 = ocrCode4;
                        }
                        if (!string.IsNullOrEmpty(ocrCode5))
                        {
                            objDoc.Lines.CostingCode5 = ocrCode5;
                        }

                        // Issue account chosen for the item and warehouse at TaxDate; it becomes
                        // the line's G/L account.
                        String accCode = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetIssueAccount(itemCode, whs, itemCode, whs, Token, TaxDate, null);
                        CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetMaterialCostsTechnicalAccount(itemCode, whs, itemCode, whs, Token);
                        GetAccountFromBaseDocument("60", operationEntry, operationLine);
                        objDoc.Lines.AccountCode = accCode;

                        jeMemory.Add((objDoc.Lines.Count - 1), new List<int>());
                        // A reversal is collected only when this row set add and the settlement
                        // decision holds for the line's item and warehouse.
                        if (add && CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeDecision(objDoc.Lines.ItemCode, objDoc.Lines.WarehouseCode, objDoc.Lines.ItemCode, objDoc.Lines.WarehouseCode, Token))
                        {
                            // These header values are overwritten on every qualifying row, so they
                            // reflect the last one. Only Series is later copied to the posted
                            // entry.
                            oJournalEntriesPD.Memo = "Reversal (" + jeTransaction.TransactionCode + ")";
                            oJournalEntriesPD.Series = jeTransaction.Series;
                            oJournalEntriesPD.U_TransType = "60";
                            oJournalEntriesPD.U_BaseRef = operationEntry;
                            oJournalEntriesPD.U_BaseJERef = creditDocEntry;
                            addJe = true;

                            // accCost and accSetCost are the two sides of each reversal pair; each
                            // line names the other account as its contra account.
                            var accCost = CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetCostsByTypeAccount(objDoc.Lines.ItemCode,
                                objDoc.Lines.WarehouseCode, objDoc.Lines.ItemCode, objDoc.Lines.WarehouseCode, Token);
                            var accSetCost =
                                CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeAccount(
                                    objDoc.Lines.ItemCode, objDoc.Lines.WarehouseCode, objDoc.Lines.ItemCode, objDoc.Lines.WarehouseCode, Token);

                            if (localBranches)
                            {
                                oJournalEntriesPD.Lines.BPLID = branch;
                            }
                            // Each qualifying row appends two lines to the helper: a debit on the
                            // cost account and a credit on the settlement account.
                            oJournalEntriesPD.Lines.Add();
                            oJournalEntriesPD.Lines.SetCurrentLine(oJournalEntriesPD.Lines.Count - 1);
                            oJournalEntriesPD.Lines.AccountCode = accCost;
                            oJournalEntriesPD.Lines.ContraAccount = accSetCost;
                            // Both amounts are the negated line total. For a line total of 120,
                            // the cost account gets Debit -120 and the settlement account gets
                            // Credit -120.
                            oJournalEntriesPD.Lines.Debit = -1 * objDoc.Lines.LineTotal;
                            oJournalEntriesPD.Lines.Credit = 0;
                            if (localBranches)
                            {
                                oJournalEntriesPD.Lines.BPLID = branch;
                            }
                            oJournalEntriesPD.Lines.Add();
                            oJournalEntriesPD.Lines.SetCurrentLine(oJournalEntriesPD.Lines.Count - 1);
                            oJournalEntriesPD.Lines.AccountCode = accSetCost;
                            oJournalEntriesPD.Lines.ContraAccount = accCost;
                            oJournalEntriesPD.Lines.Debit = 0;
                            oJournalEntriesPD.Lines.Credit = -1 * objDoc.Lines.LineTotal;
                            if (localBranches)
                            {
                                oJournalEntriesPD.Lines.BPLID = branch;
                            }
                        }
                        // Commits the document line together with the serial, batch and bin
                        // entries added above for it.
                        objDoc.Lines.Add();
                    }
                    RecordSet.MoveNext();
                }
                // The receipt is added only when at least one type-60 row was processed.
                if ((successLines && isOK))
                {
                    // Add returns nonzero on failure. The last error description is read right
                    // away and appended to the translated message that is thrown.
                    var returnValue = objDoc.Add();
                    var answer = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    if (returnValue != 0)
                    {
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DocAdj_CantAddInventoryGenEntry") + " - " + answer);
                    }

                    // Key of the receipt just added, returned as a string by the company object
                    // and parsed to int.
                    int d = Int32.Parse(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                    var dictlocal = new Dictionary<int, string>();
                    ((List<int>)documentNumer).Add(d);
                    dictlocal.Add(d, "60");


                    // The receipt is recorded under type "60" in references, and in
                    // documentNumbers under the next sequential key; for example, a Count of 2
                    // gives key 3.
                    references.Add(new DocRef("60", d));
                    this.documentNumbers.Add((this.documentNumbers.Count + 1), dictlocal);

                    // Reloads the receipt to read values set when it was added (DocNum, TransNum,
                    // DocDueDate, TaxDate, VatDate). These values feed the journal entry header.
                    objDoc.GetByKey((d));
                    // The journal entry is posted only when at least one reversal pair was
                    // collected.
                    if (addJe && oJournalEntriesPD.Lines.Count > 0)
                    {
                        var oJournalEntries = (SAPbobsCOM.JournalEntries)CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                        oJournalEntries.ReferenceDate = objDoc.DocDueDate;
                        oJournalEntries.DueDate = objDoc.DocDueDate;
                        oJournalEntries.TaxDate = objDoc.TaxDate;
                        oJournalEntries.VatDate = objDoc.VatDate;
                        oJournalEntries.Series = oJournalEntriesPD.Series;
                        // Marks the entry with type "59" and links it to the new receipt's key and
                        // to its journal transaction.
                        oJournalEntries.UserFields.Fields.Item("U_TransType").Value = "59";
                        oJournalEntries.UserFields.Fields.Item("U_BaseRef").Value = d;
                        oJournalEntries.UserFields.Fields.Item("U_BaseJERef").Value = objDoc.TransNum.ToString();
                        oJournalEntries.Reference = objDoc.DocNum.ToString();
                        oJournalEntries.Reference2 = maintenanceOrder.DocNum.ToString();
                        // Copies each helper line into the new entry, one line per helper line.
                        for (int JE = 0; (JE <= oJournalEntriesPD.Lines.Count - 1); JE++)
                        {
                            // The first helper line reuses the entry's initial line and appends
                            // one only if the entry has no lines; each later helper line appends a
                            // new line.
                            if (((oJournalEntries.Lines.Count == 0)
                                 & (JE == 0)))
                            {
                                oJournalEntries.Lines.Add();
                            }
                            else
                            {
                                if ((JE >= 1))
                                {
                                    oJournalEntries.Lines.Add();
                                }
                            }
                            oJournalEntries.Lines.SetCurrentLine((oJournalEntries.Lines.Count - 1));
                            // Selects the helper line JE as the source for the copies below.
                            oJournalEntriesPD.Lines.SetCurrentLine(JE);
                            oJournalEntries.Lines.AccountCode = oJournalEntriesPD.Lines.AccountCode;
                            oJournalEntries.Lines.ContraAccount = oJournalEntriesPD.Lines.ContraAccount;
                            oJournalEntries.Lines.Credit = oJournalEntriesPD.Lines.Credit;
                            oJournalEntries.Lines.Debit = oJournalEntriesPD.Lines.Debit;
                            if (localBranches)
                            {
                                oJournalEntries.Lines.BPLID = oJournalEntriesPD.Lines.BPLID;
                            }
                            // Costing codes are copied only for accounts starting with "4" but not
                            // "49". For example, "4100" gets them, while "4900" and "5000" do not.
                            if (oJournalEntries.Lines.AccountCode.StartsWith("4")
                                && !oJournalEntries.Lines.AccountCode.StartsWith("49"))
                            {
                                oJournalEntries.Lines.CostingCode = oJournalEntriesPD.Lines.CostingCode;
                                oJournalEntries.Lines.CostingCode2 = oJournalEntriesPD.Lines.CostingCode2;
                                oJournalEntries.Lines.CostingCode3 = oJournalEntriesPD.Lines.CostingCode3;
                                oJournalEntries.Lines.CostingCode4 = oJournalEntriesPD.Lines.CostingCode4;
                                oJournalEntries.Lines.CostingCode5 = oJournalEntriesPD.Lines.CostingCode5;
                            }
                        }
                        // On failure the error description is fetched again and thrown with a
                        // translated message.
                        if ((oJournalEntries.Add() != 0))
                        {
                            answer = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                            throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DocAdj_CantAddJournalEntry") + " - " + answer);
                        }
                        // The new journal entry key is recorded in references under type "30".
                        long docEntry = Int64.Parse(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                        references.Add(new DocRef("30", docEntry));

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(oJournalEntries);
                    }
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(objDoc);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return retVal;
        }
    }
}
