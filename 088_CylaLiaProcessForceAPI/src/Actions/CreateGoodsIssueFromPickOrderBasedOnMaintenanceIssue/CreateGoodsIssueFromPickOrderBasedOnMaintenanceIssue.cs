/*
 * Posts picked pick-order lines whose base documents are maintenance orders as one SAP Business
 * One goods issue, then optionally a settlement journal entry, then writes the results back to the
 * maintenance orders and the pick order. DoAction reads the pick order, filters the lines to issue
 * and fills one goods issue line per pick line, with batch, serial and bin data. While it does so
 * it caches each base maintenance order through GetRelatedMaintenanceOrder and appends a tracking
 * row to it. After the goods issue is added, inventory values from OINM per goods issue line feed
 * paired debit and credit journal lines. The marker values left on the maintenance order rows are
 * then replaced by the new goods issue entry and journal transaction id. Everything after the
 * lines are built runs in one transaction, which this class starts and commits only when the
 * caller has not already opened one.
 */
#region

using System;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.Translations;
using MaintenanceOrderDocument = CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder.Document;

#endregion

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue
{
    /// <summary>
    /// Instance state carries over between calls: the maintenance order cache is never cleared, and
    /// LineReferences stays set after a call to the filtered overload, so a later plain DoAction on
    /// the same instance still issues only those lines.
    /// </summary>
    internal class CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue : PFAction,ICreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue
    {
        private string _guid = string.Empty;
        private System.Collections.Generic.IEnumerable<int> LineReferences;

        /// <summary>
        /// True when no line filter was given; the filtered DoAction overload rejects an empty
        /// list, so the unfiltered path is reached only through the plain DoAction with no earlier
        /// filter.
        /// </summary>
        private bool IssueWholePick => LineReferences == null || !LineReferences.Any();

        /// <summary>
        /// Creates a GUID string on first read and returns that same value for the rest of the
        /// instance's life.
        /// </summary>
        private string GUID
        {
            get
            {
                if (string.IsNullOrEmpty(_guid))
                {
                    _guid = System.Guid.NewGuid().ToString();
                }

                return _guid;
            }
        }

        /// <summary>
        /// Keyed by maintenance order DocEntry and filled only by GetRelatedMaintenanceOrder; its
        /// Count decides Reference2, and every entry is updated once the goods issue exists.
        /// </summary>
        internal System.Collections.Generic.Dictionary<int,IMaintenanceOrder> maintenanceOrderList = new System.Collections.Generic.Dictionary<int, IMaintenanceOrder>();
        /// <summary>
        /// Loads the pick order when none was set through SetPickOrder, and is always the value
        /// written to U_PickEntry on goods issue lines and maintenance order rows, even when a pick
        /// order was supplied.
        /// </summary>
        public int PickOrderID { get; set; }
        public System.DateTime TaxDate { get; set; }
        public System.DateTime DocDate { get; set; }
        public string DocumentMemo { get; set; }
        /// <summary>
        /// Cut to its first 49 characters before use and reused unchanged as the journal entry
        /// memo.
        /// </summary>
        public string JurnalMemo { get; set; }
        /// <summary>
        /// Zero keeps the default series for the goods issue; JurnalEntrySeries follows the same
        /// rule for the journal entry.
        /// </summary>
        public int GeExitSeries { get; set; }
        public int JurnalEntrySeries { get; set; }

        private IPickOrder pickorder;



        /// <summary>
        /// Supplying a loaded pick order here skips the load by PickOrderID inside DoAction.
        /// </summary>
        public void SetPickOrder(IPickOrder pick)
        {
            pickorder = pick;

        }

        /// <summary>
        /// Returns the cached maintenance order for a DocEntry, or loads it, rejects it when Closed
        /// or Finished, and caches it. A rejected order is never cached, and the exception aborts
        /// DoAction, which rolls back. Repeated base entries across pick lines therefore share one
        /// object, so all their tracking rows and quantity changes end up in a single Update.
        /// </summary>
        private IMaintenanceOrder GetRelatedMaintenanceOrder(int docentry)
        {
            if (maintenanceOrderList.ContainsKey(docentry))
            {
                return maintenanceOrderList[docentry];
            }
            else
            {
                IMaintenanceOrder maintenanceOrder;

                maintenanceOrder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder);

                maintenanceOrder.GetByKey(docentry.ToString());

                if (maintenanceOrder.U_MOStatus == MaintenanceOrderStatus.Closed || maintenanceOrder.U_MOStatus == MaintenanceOrderStatus.Finished)
                {
                    throw new ManufacturiongOrderIsClosedException(Translation.GetTranslatedMessage("CT_PF_PMMO_IS_CLOSED_ISSUE", maintenanceOrder.DocNum));
                }
                maintenanceOrderList.Add(docentry, maintenanceOrder);

                return maintenanceOrder;
            }
        }
        /// <summary>
        /// Returns true on success with documentNumer set to the new goods issue entry; every
        /// failure rolls back and rethrows, so false is never returned.
        /// </summary>
        public override bool DoAction(out object documentNumer)
        {
            // Rebuilt on every call and cleared on any failure, so it lists only documents created
            // by a successful run.
            references = new System.Collections.Generic.List<DocRef>();

            bool singleTransaction = false;
            documentNumer = null;
            // When the caller already holds a transaction, this method neither starts nor commits
            // one, but its catch blocks still roll back whatever transaction is open.
            if (ConnectionHolder.InTransaction(Token))
            {
                singleTransaction = true;
            }
            try
            {
            
                bool branchEnabled = ItemUtils.BrancheEnabled(Token);

                var productionOrderToInventoryEntryLine = new System.Collections.Generic.Dictionary<int, int>();

                var docGeExit = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;

                docGeExit.UserFields.Fields.Item("U_FromProduction").Value = "Y";

                if (GeExitSeries != 0)
                    docGeExit.Series = GeExitSeries;

                docGeExit.DocDate = this.DocDate;

                // A configured value above zero sets the payment group code; zero or less leaves
                // the document default.
                var paymentGroup = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_CONFIG", "U_InfoIssPrice");

                if (paymentGroup > 0) 
                    docGeExit.PaymentGroupCode = paymentGroup;

                docGeExit.TaxDate = this.TaxDate;

                string memo = string.Empty;

                // A null memo becomes empty and a 60-character memo keeps its first 49 characters;
                // DocumentMemo below is cut the same way at 254.
                if (this.JurnalMemo == null)
                    memo = string.Empty;
                else if (this.JurnalMemo.Length > 49)
                    memo = this.JurnalMemo.Substring(0, 49);
                else
                    memo = this.JurnalMemo;

                string documentMemo = string.Empty;
                if (this.DocumentMemo != null)
                {
                    if (this.DocumentMemo.Length > 254)
                        documentMemo = this.DocumentMemo.Substring(0, 254);
                    else
                        documentMemo = this.DocumentMemo;
                }

                docGeExit.JournalMemo = memo;
                docGeExit.Comments = documentMemo;

                if (this.pickorder == null)
                {
                    this.pickorder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickOrder);
                    this.pickorder.GetByKey(this.PickOrderID.ToString());
                }

                string udocode = ((PickOrder)this.pickorder).UDOCode;

                // A closed pick order is rejected before any document is written.
                if (this.pickorder.U_Status == PickStatus.Closed)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderClosedIssue"), "");
                }

                var required = this.pickorder.RequiredItems.ToList();

                // Keeps lines that have a picked quantity, the shown base type and an item code,
                // limited to LineReferences when a filter is set; the same list later drives the
                // journal lines.
                var orderitems = this.pickorder.RequiredItems.Where(p => p.U_PickedQty > 0 && p.U_BaseType == "999000004" && !String.IsNullOrEmpty(p.U_ItemCode) && (IssueWholePick || (!IssueWholePick && LineReferences.Contains(p.U_LineNum)))).ToList();

                int lineId = 0;

                var ige1 = docGeExit.Lines;
                // Names of user fields that exist on both the pick order lines table and IGE1;
                // each one is copied per line further down.
                var udfNamesToCopyToIGE1 = UDFTools.GetUserFieldsToCopy(Token, this.pickorder.RequiredItems.UDFItems.getUDFNames(), "@CT_PF_POR1", "IGE1");
                
                int branchID = -1;

                // The branch comes from the first required line's source warehouse and is applied
                // to the whole goods issue and to every journal line.
                if (branchEnabled)
                {
                    this.pickorder.RequiredItems.SetCurrentLine(0);
                    branchID = ItemUtils.GetBranchCode(Token, this.pickorder.RequiredItems.U_SrcWhsCode);
                    docGeExit.BPL_IDAssignedToInvoice = branchID;
                }



                // Each pass fills the current goods issue line and appends a new one at the end,
                // so ige1.LineNum read inside the pass is the index of the line being filled,
                // starting at 0.
                foreach (var orderitem in orderitems)
                {
                    var item = (PickOrderRequiredItems)orderitem;

                    ige1.ItemCode = item.U_ItemCode;
                    ige1.WarehouseCode = item.U_SrcWhsCode;
                    ige1.AccountCode = item.U_AccCode;
                    ige1.Quantity = item.U_PickedQty;

                    ige1.CostingCode = item.U_OcrCode;
                    ige1.CostingCode2 = item.U_OcrCode2;
                    ige1.CostingCode3 = item.U_OcrCode3;
                    ige1.CostingCode4 = item.U_OcrCode4;
                    ige1.CostingCode5 = item.U_OcrCode5;
                    ige1.ProjectCode = item.U_Project;

                    ige1.UserFields.Fields.Item("U_DocEntry").Value = item.U_BaseEntry.ToString();

                    // The value returned is the maintenance order object itself; its DocNum is
                    // written to the line, and its Materials and Documents collections are updated
                    // below.
                    var docnum = GetRelatedMaintenanceOrder(item.U_BaseEntry);
                    ige1.UserFields.Fields.Item("U_DocNum").Value = docnum.DocNum.ToString();
                    ige1.UserFields.Fields.Item("U_ItemType").Value = "MA";
                    ige1.UserFields.Fields.Item("U_LineNum").Value = item.U_BaseLineNo; //linia w doc bazowego 
                    ige1.UserFields.Fields.Item("U_PickEntry").Value = PickOrderID;
                    ige1.UserFields.Fields.Item("U_PickLine").Value = item.U_LineNum; // linia w procesie
                    ige1.UserFields.Fields.Item("U_PickType").Value = udocode;
                    ige1.UserFields.Fields.Item("U_BaseType").Value = "-1";
                    ige1.UserFields.Fields.Item("U_RelatedType").Value = item.U_DocType;
                    ige1.UserFields.Fields.Item("U_RelatedEntry").Value = item.DocEntry;
                    ige1.UserFields.Fields.Item("U_RelatedLine").Value = item.LineId;

                    var ige1Fields = ige1.UserFields.Fields;

                    foreach (var name in udfNamesToCopyToIGE1)
                    {
                        ige1Fields.Item(name).Value = item.UDFItems.Item(name).Value;
                    }

                    // Only the management types N, B and S add bin, batch or serial data; any
                    // other value issues the line with none of these.
                    string mngtype = ItemUtils.GetItemManageType(Token, item.U_ItemCode);

                    // Picked rows belong to this required line through U_ReqItmLn; the query runs
                    // lazily each time relations is enumerated.
                    var relations = this.pickorder.PickedItems.Where(p => p.U_ReqItmLn == item.U_LineNum).Select(k => k.U_LineNum);

                    switch (mngtype)
                    {
                        case "N":
                           
                            // Skipping and then marking rows with U_Issued "Y" keeps a picked row
                            // from being issued again on a later run against the same pick order.
                            foreach (var pickedItem in this.pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
                            {
                                pickedItem.U_Issued = "Y";
                                foreach (var allocation in this.pickorder.BinAllocations.Where(p => p.U_SnAndBnLine == pickedItem.U_LineNum))
                                {
                                    ige1.BinAllocations.Quantity = allocation.U_Quantity;
                                    ige1.BinAllocations.BinAbsEntry = allocation.U_BinAbsEntry;
                                    ige1.BinAllocations.Add();
                                }
                            }

                            break;
                        case "B":

                            int c = 0;

                            foreach (var pickedItem in this.pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
                            {
                                pickedItem.U_Issued = "Y";
                                ige1.BatchNumbers.BatchNumber = pickedItem.U_BnDistNumber;
                                ige1.BatchNumbers.Quantity = pickedItem.U_Quantity;
                                foreach (var allocation in this.pickorder.BinAllocations.Where(p => p.U_SnAndBnLine == pickedItem.U_LineNum))
                                {
                                    ige1.BinAllocations.SerialAndBatchNumbersBaseLine = c;
                                    ige1.BinAllocations.Quantity = allocation.U_Quantity;
                                    ige1.BinAllocations.BinAbsEntry = allocation.U_BinAbsEntry;
                                    ige1.BinAllocations.Add();
                                }

                                c++;

                                ige1.BatchNumbers.Add();
                            }


                            break;
                        // Serial rows carry only the system serial number, and no bin allocations
                        // are added in this branch.
                        case "S":
                            foreach (var pickedItem in this.pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
                            {
                                pickedItem.U_Issued = "Y";
                                ige1.SerialNumbers.SystemSerialNumber = pickedItem.U_SnSysNumber;
                                ige1.SerialNumbers.Add();
                            }

                            break;
                    }

                    // The quantity is captured before the picked quantity is reset, e.g. picked 5
                    // with 2 already issued ends as issued 7 and picked 0, with 5 used for the
                    // material and tracking row.
                    var qty = item.U_PickedQty;

                    item.U_IssuedQty += item.U_PickedQty;
                    item.U_PickedQty = 0;

                    // Actual quantity is raised only on the maintenance order material whose line
                    // number matches the base line and whose item code matches the issued item.
                    var rel = docnum.Materials.FirstOrDefault(p => p.U_LineNum == item.U_BaseLineNo);

                    if (rel != null)
                    {
                        if (item.U_ItemCode == rel.U_ItemCode)
                            (rel as Material).U_ActualQty += qty;
                    }

                    // Moves to the last tracking row and appends a fresh one when it is already
                    // filled, so each issued line gets its own row instead of overwriting another.
                    docnum.Documents.SetCurrentLine(docnum.Documents.Count - 1);
                    if (docnum.Documents.IsRowFilled())
                    {
                        docnum.Documents.Add();
                    }

                    // The tracking row written after this holds U_OperEntry -100 and U_SetlTransId
                    // -200 as markers, because the goods issue and journal numbers do not exist
                    // yet; the loop after posting replaces exactly these marker values.
                    productionOrderToInventoryEntryLine.Add(item.U_LineNum, ige1.LineNum); //for calculation value that will be used in journal entry
                    (docnum.Documents as MaintenanceOrderDocument).U_OperEntry = -100;
                    (docnum.Documents as MaintenanceOrderDocument).U_OperLine = ige1.LineNum;
                    (docnum.Documents as MaintenanceOrderDocument).U_OperType = "60";
                    (docnum.Documents as MaintenanceOrderDocument).U_ItemCode = item.U_ItemCode;
                    (docnum.Documents as MaintenanceOrderDocument).U_ItemLine = item.U_BaseLineNo;
                    (docnum.Documents as MaintenanceOrderDocument).U_WhsCode = item.U_SrcWhsCode;
                    (docnum.Documents as MaintenanceOrderDocument).U_ItemType = "IT";
                    (docnum.Documents as MaintenanceOrderDocument).U_PickEntry = PickOrderID;
                    (docnum.Documents as MaintenanceOrderDocument).U_PickLine = item.U_LineNum;
                    (docnum.Documents as MaintenanceOrderDocument).U_PickType = "999000002";
                    (docnum.Documents as MaintenanceOrderDocument).U_Quantity = qty;
                    (docnum.Documents as MaintenanceOrderDocument).U_SetlTransId = -200;
                    // Commits the current line and opens the next one for the following pass.
                    ige1.Add();
                }

                string reference2 = string.Empty;

                // Reference2 carries the maintenance order DocNum only when exactly one order is
                // involved; with several it stays empty.
                if (this.maintenanceOrderList.Count == 1)
                {
                    var firstM = maintenanceOrderList.First();
                    reference2 = firstM.Value.DocNum.ToString();
                }

                docGeExit.Reference2 = reference2;

                // The transaction opens only here, just before the first write, so the pick order
                // and maintenance orders were read outside it.
                if (!singleTransaction)
                    ConnectionHolder.StartTransaction(Token);

                // A non-zero result aborts with the company's last error text, which the general
                // catch wraps and rolls back.
                if (docGeExit.Add() != 0)
                {
                    throw new UDOException(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "IGE");
                }
                else
                {
                    // A new object of type 112 is treated as the document being routed through
                    // approval procedures; the exception rolls everything back and is rethrown
                    // unchanged.
                    if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "112")
                    {
                        throw new AprovalProceduresEnabledException("GoodsIssue");
                    }


                    // The new entry arrives as a string and is parsed to long for references and
                    // to int for the journal, the adjustment and the maintenance order rows.
                    ConnectionHolder.GetCompany(Token).GetNewObjectCode(out string newGiDocCodeStr);

                    references.Add(new DocRef("60", long.Parse(newGiDocCodeStr)));

                    var journal = (SAPbobsCOM.JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oJournalEntries);
                    journal.ReferenceDate = this.DocDate;
                    journal.DueDate = this.DocDate;
                    journal.TaxDate = this.TaxDate;
                    journal.VatDate = this.DocDate;
                    journal.Memo = memo;

                    if (this.JurnalEntrySeries != 0)
                        journal.Series = this.JurnalEntrySeries;

                    journal.UserFields.Fields.Item("U_TransType").Value = "60";
                    journal.UserFields.Fields.Item("U_BaseRef").Value = Convert.ToInt32(newGiDocCodeStr);


                    var journalLines = journal.Lines;
                    // Maps each goods issue line number to its transaction value for this goods
                    // issue; the keys match the values stored in
                    // productionOrderToInventoryEntryLine.
                    var transValueFromOINM = this.GetTransValueFromOINM("60", Convert.ToInt32(newGiDocCodeStr), -1);

                    int jotLinesCount = 0;

                    // Groups the issued lines by base maintenance order, so each group's
                    // management code comes from its own order.
                    var relatedLines = orderitems.GroupBy(p => p.U_BaseEntry).Select(g => new 
                    {
                        docentry = g.Key,
                        items = g
                    });

                    IWhseJournal adjustment = new WhseJournal(Token, "60", -1, Convert.ToInt32(newGiDocCodeStr));

                    // Settlement lines are built only when a journal entry created by this goods
                    // issue is found with a TransId above zero.
                    if (JournalEntryWasCreated(newGiDocCodeStr) > 0)
                    {
                        foreach (var item in relatedLines)
                        {
                            foreach (IPickOrderRequiredItems prItem in item.items)
                            {
                                string managementType = GetMaintenanceOrderMiCodebyDocEntry(item.docentry);
                                string branchCode = "";

                                // Settlement is decided per item and source warehouse, using the
                                // maintenance order's MICode as the type and an empty branch code.
                                if (AccountPicker.GetSettlementCostsByTypeDecision(managementType, branchCode, prItem.U_ItemCode, prItem.U_SrcWhsCode, Token))
                                {
                                    adjustment.Lines.SetCurrentLine(productionOrderToInventoryEntryLine[prItem.U_LineNum]);

                                    // A goods issue line missing from the OINM result throws here;
                                    // the general catch then wraps the error and rolls back.
                                    var price = transValueFromOINM[productionOrderToInventoryEntryLine[prItem.U_LineNum]];

                        // Lines with a zero value add no journal lines.
                        if (Math.Abs(price) != 0)
                        {
                            var currentAccount = AccountPicker.GetCostsByTypeAccount(managementType, branchCode, prItem.U_ItemCode, prItem.U_SrcWhsCode, Token);
                            var settlementAccount = AccountPicker.GetSettlementCostsByTypeAccount(managementType, branchCode, prItem.U_ItemCode, prItem.U_SrcWhsCode, Token);

                            // When settlement applies but either account is empty, the specific
                            // exception is rethrown unwrapped after rollback, naming the warehouse
                            // found for the source warehouse.
                            if (string.IsNullOrEmpty(currentAccount) || string.IsNullOrEmpty(settlementAccount))
                            {
                                throw new SettlementAccountEnabledButNotFullyConfiguredException(
                                    string.Format(Translation.GetTranslatedMessage("CT_PF_SETTLEMENT_COST_NOT_CONFIGURED"),
                                        AccountPicker.GetWhsCodeByTypeAccount(branchCode, prItem.U_SrcWhsCode, Token)));
                            }

                            // Each issued line adds a balanced pair: debit on the cost account,
                            // then credit on the settlement account, both with the absolute value,
                            // e.g. a value of -12.5 posts 12.5 on each side.
                            journalLines.AccountCode = currentAccount;
                                        journalLines.ContraAccount=settlementAccount;
                        journalLines.Debit = Math.Abs(price==0 ? 1 : price);
                        journalLines.Credit = 0;

                        if (branchEnabled)
                            journalLines.BPLID = branchID;

                                        journalLines.Add();

                                        journalLines.AccountCode = settlementAccount;
                                        journalLines.ContraAccount = currentAccount;
                                        journalLines.Debit=0;
                        journalLines.Credit = Math.Abs(price == 0 ? 1 : price);

                        if (branchEnabled)
                            journalLines.BPLID = branchID;

                        journalLines.Add();

                                        // Counts pairs added; the journal is posted only when at
                                        // least one exists.
                                        jotLinesCount++;
                        }
                                }
                            }
                        }
                    }

                    // Stays "0" when no journal is posted, so the -200 markers on the maintenance
                    // order rows then become 0.
                    string newJETransIdStr = "0";
                    if (jotLinesCount > 0)
                    {
                        if (journal.Add() != 0)
                        {
                            throw new UDOException(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "IGE");
                        }
                        else
                        {

                            ConnectionHolder.GetCompany(Token).GetNewObjectCode(out newJETransIdStr);
                            references.Add(new DocRef("30", long.Parse(newJETransIdStr)));
                        }
                    }

                    // Each cached maintenance order gets the inventory transaction flag, has its
                    // markers replaced by the real numbers, moves from Released to Started and is
                    // saved; a failed update rolls back the goods issue and journal too.
                    foreach (var item in this.maintenanceOrderList)
                    {
                        (item.Value as  MaintenanceOrder).inventoryTransaction = true;

                        foreach (var mip in item.Value.Documents.Where(p => ((p as MaintenanceOrderDocument).U_OperEntry==-100)))
                        {
                            (mip as MaintenanceOrderDocument).U_OperEntry = Convert.ToInt32(newGiDocCodeStr);
                        }

                        foreach (var mip in item.Value.Documents.Where(p => ((p as MaintenanceOrderDocument).U_SetlTransId== -200)))
                        {
                            (mip as MaintenanceOrderDocument).U_SetlTransId = Convert.ToInt32(newJETransIdStr);
                        }

                        if(item.Value.U_MOStatus== MaintenanceOrderStatus.Released)
                        {
                            item.Value.U_MOStatus=MaintenanceOrderStatus.Started;
                        }

                        if (item.Value.Update() != 0)
                        {
                            throw new UDOException(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CT_PF_OMTR");
                        }
                    }

                    // The pick order closes once no filled required line still has an issued
                    // quantity below its planned quantity.
                    if (!this.pickorder.RequiredItems.Where(p => (p as PickOrderRequiredItems).IsRowFilled() && p.U_IssuedQty < p.U_PlannedQty).Any())
                    {
                        this.pickorder.U_Status = PickStatus.Closed;
                    }

                    // Saves the U_Issued flags, the issued and picked quantities and any status
                    // change made above.
                    this.pickorder.Update();

                    // Commits only a transaction this call started; a caller's transaction is left
                    // for the caller to end.
                    if (!singleTransaction && ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);

                    documentNumer = newGiDocCodeStr;
                }
            }
            catch (SettlementAccountEnabledButNotFullyConfiguredException)
            {
                // Settlement configuration and approval errors are rethrown as they are, while any
                // other error is wrapped in a UDOException that keeps the original as the inner
                // exception; each path rolls back any open transaction first.
                if (ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                references.Clear();
                throw;
            }
            catch (AprovalProceduresEnabledException)
            {
                if (ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                references.Clear();
                throw;
            }
            catch (System.Exception ex)
            {
                if (ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                references.Clear();
                throw new UDOException("Re-throwing " + ex.Message, ex);
            }

            return true;
        }

        /// <summary>
        /// Loads the maintenance order named by the line's BaseEntry and moves it from Released to
        /// Started, throwing with the company's last error when the update fails; other statuses
        /// are left untouched.
        /// </summary>
        private void UpdateManufacturingOrderStatus(DeliveryLine item)
        {
            var mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder) as IMaintenanceOrder;
            string docEntry = item.BaseEntry.ToString();

            mo.GetByKey(docEntry);
            if (mo.U_MOStatus == MaintenanceOrderStatus.Released)
            {
                mo.U_MOStatus = MaintenanceOrderStatus.Started;
                if (mo.Update() != 0)
                {
                    throw new UDOException(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CT_PF_OMTR");
                }
            }
        }

        /// <summary>
        /// Reads the transaction values recorded for one document as a map from DocLineNum to
        /// TransValue, parsed with the invariant culture; an empty result gives an empty map, and a
        /// repeated line number throws on Add.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> GetTransValueFromOINM(string transType, int createdBy, int docLineNum)
        {
            var values = new System.Collections.Generic.Dictionary<int, double>();

            using (var query = Query.SystemQueries.GetTransValueFormOITM(Token, createdBy, transType))
            {
                if (query.RecordCount > 0)
                {
                    query.MoveFirst();
                    while (!query.EoF)
                    {
                        values.Add(Convert.ToInt32(query.Fields.Item("DocLineNum").Value), Convert.ToDouble(query.Fields.Item("TransValue").Value, System.Globalization.CultureInfo.InvariantCulture));
                        query.MoveNext();
                    }
                }

                return values;
            }
        }

        /// <summary>
        /// Returns the TransId from OJDT for the row created by the given document entry with
        /// transaction type 60; DoAction treats a value above zero as an existing journal entry.
        /// </summary>
        private int JournalEntryWasCreated(string docEntry) 
        {
            var qs = new CylaLia.Core.DI.Database.QueryManager();
            qs.SimpleTableName = "OJDT";
            qs.SetSimpleResultFields("TransId");
            qs.SetSimpleWhereFields("CreatedBy", "TransType");
            using (var recordSet = qs.ExecuteSimpleParameters(Token, Convert.ToInt32(docEntry), "60"))
            {
                return recordSet.Fields.Item("TransId").Value;
            }
        }

        private string GetMaintenanceOrderMiCodebyDocEntry(int docentry)
        {
            var qs = new CylaLia.Core.DI.Database.QueryManager();
            qs.SimpleTableName = "@CT_PF_OMTR";
            qs.SetSimpleResultFields("U_MICode");
            qs.SetSimpleWhereFields("DocEntry");
            using (var recordSet = qs.ExecuteSimpleParameters(Token, docentry))
            {
                return recordSet.Fields.Item("U_MICode").Value;
            }
        }


        /// <summary>
        /// Stores the line filter before checking it, then throws when it is null or empty, so
        /// filtered issues need at least one pick line number.
        /// </summary>
        public bool DoAction(out object documentNumer, System.Collections.Generic.IEnumerable<int> linereferences)
        {
            LineReferences = linereferences;
            if (LineReferences == null || !linereferences.Any())
            {
                throw new LineReferencesCannotBeEmptyException(Translation.GetTranslatedMessage("CT_PF_LineReferencesCannotBeEmptyException"));
            }
            return DoAction(out documentNumer);
        }

        /// <summary>
        /// Holds the data of a single issued line; only BaseEntry is read, by
        /// UpdateManufacturingOrderStatus.
        /// </summary>
        private class DeliveryLine : IdeliveryLine
        {
            public int GoodsIssueLineNum { get; set; }
            public int BaseLineNo { get; set; }
            public int LineNum { get; set; }
            public string ItemCode { get; set; }
            public string MngType { get; set; }
            public double Qty { get; set; }
            public string WhsCode { get; set; }
            public int BaseEntry { get; set; }
            public string AcctCode { get; set; }
            public string LicPlateItemCode { get; set; }
            public string BatchNo { get; set; }
            public string SerialNo { get; set; }
            public int SnSysNumber { get; set; }
            public string SnDistNumb { get; set; }
            public string SnMnfNumb { get; set; }
            public string SnLotNumb { get; set; }
            public string BNDistNumb { get; set; }
            public int T2LineNum { get; set; }
            public double T2Qty { get; set; }
            public string OcrCode { get; set; }
            public string OcrCode2 { get; set; }
            public string OcrCode3 { get; set; }
            public string OcrCode4 { get; set; }
            public string OcrCode5 { get; set; }
            public string Project { get; set; }
            public string LicencePlate { get; set; }


            public object DocNum { get; set; }



        }

        /// <summary>
        /// Exposes the goods issue line number of a delivery line.
        /// </summary>
        private interface IdeliveryLine
        {
            int GoodsIssueLineNum { get; set; }
        }
    }
}
