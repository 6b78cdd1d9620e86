/*
 * Posts an SAP Business One goods issue for the picked quantities of a pick order and links each
 * issue line back to its pick line and manufacturing order. DoAction loads the pick order if none
 * was set and filters its required items. For each item it fills one issue line through
 * FillIssueLines and one of the batch, serial or non-managed fillers, and records which issue line
 * each pick line became. After the issue is added it may post a profit and loss journal and a
 * settlement journal, then saves the cached manufacturing orders and the pick order. The writes
 * share one company transaction, and any exception rolls back whatever transaction is open.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal;
using CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Costing.Accounting;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using PickOrder = CylaLia.ProcessForce.API.Documents.PickOrder;
using ManufacturingOrder = CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnProductionIssue
{
    /// <summary>
    /// An instance keeps the pick order, the line filter and the manufacturing order cache across
    /// calls, because DoAction never clears them; a second DoAction on the same instance works on
    /// that same state.
    /// </summary>
    internal class CreateGoodsIssueFromPickOrderBasedOnProductionIssue : PFAction, ICreateGoodsIssueFromPickOrderBasedOnProductionIssue
    {
        /// <summary>
        /// Backing store for GUID; an empty value means no GUID has been generated yet.
        /// </summary>
        private string _guid = string.Empty;

        /// <summary>
        /// Cache of manufacturing orders keyed by DocEntry, filled by GetRelatedMor. These are the
        /// orders saved at the end of DoAction, and when exactly one is present its number becomes
        /// the issue's Reference2.
        /// </summary>
        internal Dictionary<int, ManufacturingOrder.IManufacturingOrder> morslist = new Dictionary<int, ManufacturingOrder.IManufacturingOrder>();
        /// <summary>
        /// Pick line numbers to issue, set only by the overload that takes line references; null or
        /// empty means every eligible line is issued.
        /// </summary>
        private IEnumerable<int> LineReferences;
        /// <summary>
        /// Pick order being issued. DoAction changes its quantities and Issued flags in memory and
        /// saves it at the end; if SetPickOrder was not called, DoAction loads it by PickOrderID.
        /// </summary>
        private PickOrder.IPickOrder pickorder;
        private bool IssueWholePick
        {
            // True when no line filter is present, so the eligibility filter in DoAction ignores
            // line numbers.
            get { return LineReferences == null || !LineReferences.Any(); }
        }
        /// <summary>
        /// Key used to load the pick order when none was set, and the value written to each issue
        /// line's pick entry and base entry user fields.
        /// </summary>
        public int PickOrderID { get; set; }
        public DateTime TaxDate { get; set; }
        public DateTime DocDate { get; set; }
        public string DocumentMemo { get; set; }
        public string JurnalMemo { get; set; }
        /// <summary>
        /// Series for the goods issue; zero keeps the document's default series.
        /// </summary>
        public int GeExitSeries { get; set; }
        /// <summary>
        /// Series for the settlement journal when it is non-zero; it is also passed to the profit
        /// and loss journal tool.
        /// </summary>
        public int JurnalEntrySeries { get; set; }

        /// <summary>
        /// Generated on first read and then returned unchanged for the lifetime of the instance.
        /// </summary>
        private string GUID
        {
            get
            {
                if (string.IsNullOrEmpty(_guid))
                {
                    _guid = Guid.NewGuid().ToString();
                }

                return _guid;
            }
        }

        public void SetPickOrder(PickOrder.IPickOrder pick)
        {
            this.pickorder = pick;
        }

        #region internal classes

        /// <summary>
        /// Flat holder of delivery line values; within this class only
        /// UpdateManufacturingOrderStatus takes one, and it reads just BaseEntry.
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
        /// Minimal contract exposing only the goods issue line number of a delivery line.
        /// </summary>
        private interface IdeliveryLine
        {
            int GoodsIssueLineNum { get; set; }
        }

        #endregion internal classes

        /// <summary>
        /// Returns the manufacturing order for a DocEntry and loads and caches it on the first
        /// request. A Closed or Finished order throws before it is cached, which aborts the whole
        /// issue. A cached order is returned without its status being checked again.
        /// </summary>
        private ManufacturingOrder.IManufacturingOrder GetRelatedMor(int docentry)
        {
            if (morslist.ContainsKey(docentry))
            {
                return morslist[docentry];
            }
            ManufacturingOrder.IManufacturingOrder mor = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
            mor.GetByKey(docentry.ToString());
            if (mor.U_Status == ManufacturingOrderStatus.Closed || mor.U_Status == ManufacturingOrderStatus.Finished)
            {
                throw new ManufacturiongOrderIsClosedException(Translation.GetTranslatedMessage("CT_PF_MOR_IS_CLOSED_ISSUE", new object[] { mor.DocNum }));
            }
            morslist.Add(docentry, mor);
            return mor;
        }

        /// <summary>
        /// Main action: on success it returns true and puts the new goods issue DocEntry in
        /// documentNumer. Failures surface as exceptions, not as a false result.
        /// </summary>
        public override bool DoAction(out object documentNumer)
        {
            references = new List<DocRef>();
            // True means the caller already has a transaction open. In that case this method
            // neither starts nor commits one.
            var independentTransaction = false;
            documentNumer = null;

            if (ConnectionHolder.InTransaction(Token))
            {
                independentTransaction = true;
            }
            try
            {
                var isBranchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);

                Dictionary<int, int> lineRelations = new Dictionary<int, int>();
                // Company setting; when it is "Y", a profit and loss journal is posted after the
                // goods issue has been added.
                var useProdPL = (QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL")
                     .Equals("Y", StringComparison.InvariantCultureIgnoreCase));
                SAPbobsCOM.Documents goodsIssue = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                // Flags the document as a production issue.
                goodsIssue.UserFields.Fields.Item("U_FromProduction").Value = "Y";
                if (GeExitSeries != 0)
                    goodsIssue.Series = GeExitSeries;
                goodsIssue.DocDate = DocDate;

                // The configured value is applied as the payment group code only when it is
                // positive; zero or less keeps the document default.
                int paymentGroupCode = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_CONFIG", "U_InfoIssPrice");
                if (paymentGroupCode > 0)
                    goodsIssue.PaymentGroupCode = paymentGroupCode;

                goodsIssue.TaxDate = TaxDate;

                // Memos are cut to their first 254 characters, so a 300-character journal memo
                // keeps characters 0 to 253. A null memo becomes an empty string.
                string jMemo = string.Empty;

                if (JurnalMemo == null)
                {
                    jMemo = string.Empty;
                }
                else if (JurnalMemo.Length > 254)
                {
                    jMemo = JurnalMemo.Substring(0, 254);
                }
                else
                {
                    jMemo = JurnalMemo;
                }
                string dmemo = string.Empty;
                if (DocumentMemo != null)
                {
                    if (DocumentMemo.Length > 254)
                    {
                        dmemo = DocumentMemo.Substring(0, 254);
                    }
                    else
                    {
                        dmemo = DocumentMemo;
                    }
                }

                goodsIssue.JournalMemo = jMemo;
                goodsIssue.Comments = dmemo;

                // Loaded by PickOrderID only when SetPickOrder supplied nothing.
                if (pickorder == null)
                {
                    pickorder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickOrder);
                    pickorder.GetByKey(PickOrderID.ToString());
                }

                string PickType = ((PickOrder.PickOrder)pickorder).UDOCode;
                // A closed pick order cannot be issued again, so this throws before any document
                // is built.
                if (pickorder.U_Status == PickStatus.Closed)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrderClosedIssue"), "");
                }

                // An eligible line has a positive picked quantity, the expected base type and a
                // non-empty item code. When a filter is set, its line number must also be in
                // LineReferences. Lines that fail any test are left untouched and keep their
                // picked quantity.
                var issueItems = pickorder.RequiredItems.Where(p =>
                            p.U_PickedQty > 0
                            && p.U_BaseType == "999000001"
                            && !String.IsNullOrEmpty(p.U_ItemCode)
                            && (IssueWholePick || (!IssueWholePick && LineReferences.Contains(p.U_LineNum)))
                            ).ToList();

                var doclines = goodsIssue.Lines;
                // The user field names gathered here are copied from each pick line onto its issue
                // line in FillIssueLines.
                List<string> udfToCopyOnReceipt = UDFTools.GetUserFieldsToCopy(Token, this.pickorder.RequiredItems.UDFItems.getUDFNames(), "@CT_PF_POR1", "IGE1");

                // Stays -1 when branches are off. Otherwise it holds the branch used for the
                // document and for every settlement journal line.
                var branchIndex = -1;
                if (isBranchEnabled)
                {
                    // Positions on the first required row, so the branch comes from that row's
                    // source warehouse and is applied to the whole document.
                    pickorder.RequiredItems.SetCurrentLine(0);
                    branchIndex = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, pickorder.RequiredItems.U_SrcWhsCode);
                    goodsIssue.BPL_IDAssignedToInvoice = branchIndex;
                }
                foreach (PickOrder.PickOrderRequiredItems item in issueItems)
                {
                    // Fills the issue line's item fields and resolves the manufacturing order. It
                    // reads U_PickedQty, so it has to run before the quantity is cleared below.
                    var relatedmor = FillIssueLines(PickType, doclines, udfToCopyOnReceipt, item);

                    string itemMngType = item.GetItemManageType();
                    // Picked rows that belong to this required line. The query is lazy and is
                    // evaluated inside the chosen filler.
                    var relations =
                        pickorder.PickedItems.Where(p => p.U_ReqItmLn == item.U_LineNum)
                            .Select(k => k.U_LineNum);

                    // The item's manage type decides how picked rows are attached: bins only for
                    // "N", batches with bins for "B", serials with bins for "S". Any other code
                    // adds no allocations.
                    switch (itemMngType)
                    {
                        case "N":
                            FillNoneManagedLine(doclines, relations);
                            break;

                        case "B":
                            FillBatchManagedLine(doclines, relations);
                            break;

                        case "S":
                            FillSerialManagedLine(doclines, relations);
                            break;
                    }

                    // The picked amount is kept before it moves into issued and is cleared. For
                    // example, picked 4 on top of issued 6 leaves issued 10, picked 0, and 4
                    // passed on.
                    double pickedQty = item.U_PickedQty;
                    item.U_IssuedQty += item.U_PickedQty;

                    item.U_PickedQty = 0;

                    // Adds to the manufacturing order's actual quantities and maps this pick line
                    // to the current issue line. It runs before doclines.Add so that LineNum still
                    // refers to the line just filled.
                    NewMethod(lineRelations, doclines, item, relatedmor, pickedQty);

                    // Moves the line cursor to a new line for the next item.
                    doclines.Add();
                }

                // Reference2 holds the manufacturing order number only when all issued lines point
                // to one order; several orders leave it empty.
                goodsIssue.Reference2 = this.morslist.Count == 1 ? this.morslist.First().Value.DocNum.ToString() : string.Empty;
                // The transaction starts just before the first database write, and only when the
                // caller has none open.
                if (!independentTransaction)
                {
                    ConnectionHolder.StartTransaction(Token);
                }
                // On failure, CheckQtyAvailable throws a more detailed error if the pick order
                // shows quantity problems; otherwise the plain SAP message is thrown.
                if (goodsIssue.Add() != 0)
                {
                    var rm = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    CheckQtyAvailable(pickorder, rm);
                    throw new UDOException(rm, "IGE");
                }

                // When the last created object type reads "112", the approval-procedure exception
                // is thrown and the matching catch below rolls back.
                if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "112")
                {
                    throw new AprovalProceduresEnabledException("GoodsIssue");
                }

                string tranNum;
                ConnectionHolder.GetCompany(Token).GetNewObjectCode(out tranNum);

                // Every created document is recorded here; the list is cleared if the action later
                // fails.
                references.Add(new DocRef(((int)BoObjectTypes.oInventoryGenExit).ToString(), Int64.Parse(tranNum)));

                // The journal is added only when the tool reports that it built one, so an issue
                // with nothing to post creates no profit and loss entry.
                if (useProdPL)
                {
                    int docEntry = System.Convert.ToInt32(tranNum);
                    bool journalWasCreated = false;
                    JournalEntries jentries = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token,
                        TransactionType.GoodsIssue,
                        docEntry,
                        JurnalEntrySeries,
                        TaxDate,
                        DocDate,
                        JurnalMemo,
                                           docEntry,
                        out journalWasCreated);

                    if (journalWasCreated && jentries.Add() != 0)
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                }

                string jEntryTranNum = "0";
                // Item and warehouse pairs of the new issue that need settlement accounting; an
                // empty result skips the settlement journal entirely.
                var stlmntReferences = GetLinesToCreateStlmntAcounting(System.Convert.ToInt32(tranNum));
                var calculateStlmntAccouunt = stlmntReferences.Any();

                // Issue items that match a pair by item code and source warehouse, grouped by base
                // entry, the manufacturing order DocEntry later passed to GetRelatedMor.
                var groupedIssueItemsForStlmnt = issueItems.Where(p => stlmntReferences.Any(k => k.Item1.Equals(p.U_ItemCode) && k.Item2.Equals(p.U_SrcWhsCode))).GroupBy(p => p.U_BaseEntry).Select(g => new { docentry = g.Key, items = g });

                // The settlement journal also requires an existing journal for the goods issue,
                // which JournalEntryWasCreated reports as a positive TransId.
                if (calculateStlmntAccouunt && JournalEntryWasCreated(tranNum) > 0)
                {
                    JournalEntries jEntry = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                    jEntry.ReferenceDate = this.DocDate;
                    jEntry.DueDate = this.DocDate;
                    jEntry.TaxDate = this.TaxDate;
                    jEntry.VatDate = this.DocDate;
                    jEntry.Memo = jMemo;
                    if (JurnalEntrySeries != 0)
                        jEntry.Series = JurnalEntrySeries;

                    int count = 0;

                    // Links the settlement journal to the goods issue through its user fields.
                    jEntry.UserFields.Fields.Item("U_TransType").Value = "60";
                    jEntry.UserFields.Fields.Item("U_BaseRef").Value = System.Convert.ToInt32(tranNum);

                    var jEntryLine = jEntry.Lines;

                    var dicttransvalue = GetTransValueFromOINM("60", System.Convert.ToInt32(tranNum), -1);

                    var whsJournalForStlmnt = new WhseJournal(Token, "60", -1, System.Convert.ToInt32(tranNum));
                    foreach (var doc in groupedIssueItemsForStlmnt)
                    {
                        foreach (var item in doc.items)
                        {
                            // Orders were already cached by FillIssueLines, so this normally
                            // returns without loading.
                            var relatedmor = GetRelatedMor(doc.docentry);
                            var morItemCode = relatedmor.U_ItemCode;
                            var morWarehouse = relatedmor.U_Warehouse;

                            // Settlement lines are written only for combinations the account
                            // picker marks for settlement, and only when the transaction value is
                            // non-zero.
                            if (AccountPicker.GetSettlementCostsByTypeDecision(morItemCode, morWarehouse, item.U_ItemCode, item.U_SrcWhsCode, Token))
                            {
                                whsJournalForStlmnt.Lines.SetCurrentLine(lineRelations[item.U_LineNum]);
                                if (Math.Abs(dicttransvalue[lineRelations[item.U_LineNum]]) != 0)
                                {
                                    var cogsByType = AccountPicker.GetCostsByTypeAccount(morItemCode, morWarehouse, item.U_ItemCode, item.U_SrcWhsCode, Token);
                                    var settlementAccount = AccountPicker.GetSettlementCostsByTypeAccount(morItemCode, morWarehouse, item.U_ItemCode, item.U_SrcWhsCode, Token);
                                    // Both accounts are required. A missing one throws the
                                    // not-configured exception naming the warehouse, and that
                                    // rollback also undoes the goods issue.
                                    if (string.IsNullOrEmpty(cogsByType) || string.IsNullOrEmpty(settlementAccount))
                                    {
                                        throw new SettlementAccountEnabledButNotFullyConfiguredException(string.Format(Translation.GetTranslatedMessage("CT_PF_SETTLEMENT_COST_NOT_CONFIGURED"),
                                          AccountPicker.GetWhsCodeByTypeAccount(morWarehouse, item.U_SrcWhsCode, Token)));
                                    }

                                    // Each qualifying item adds a balanced pair: a debit on the
                                    // costs-by-type account and a credit on the settlement
                                    // account, both for the absolute transaction value. A value of
                                    // -125.5 posts 125.5 on each side.
                                    jEntryLine.AccountCode = cogsByType;
                                    jEntryLine.ContraAccount = settlementAccount;
                                    jEntryLine.Debit = Math.Abs(dicttransvalue[lineRelations[item.U_LineNum]] == 0 ? 1 : dicttransvalue[lineRelations[item.U_LineNum]]);
                                    jEntryLine.Credit = 0;

                                    if (isBranchEnabled)
                                        jEntryLine.BPLID = branchIndex;
                                    jEntryLine.Add();
                                    jEntryLine.AccountCode = settlementAccount;
                                    jEntryLine.ContraAccount = cogsByType;
                                    jEntryLine.Debit = 0;
                                    jEntryLine.Credit = Math.Abs(dicttransvalue[lineRelations[item.U_LineNum]] == 0 ? 1 : dicttransvalue[lineRelations[item.U_LineNum]]);
                                    if (isBranchEnabled)
                                        jEntryLine.BPLID = branchIndex;

                                    jEntryLine.Add();
                                    // Counts the pairs written; the journal is added only when at
                                    // least one item qualified.
                                    count++;
                                }
                            }
                        }
                    }
                    if (count != 0)
                    {
                        if (jEntry.Add() != 0)
                        {
                            throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "IGE");
                        }
                        ConnectionHolder.GetCompany(Token).GetNewObjectCode(out jEntryTranNum);
                        references.Add(new DocRef(((int)BoObjectTypes.oJournalEntries).ToString(), Int64.Parse(jEntryTranNum)));
                    }
                }

                // Each cached manufacturing order is saved, and an order still Released moves to
                // Started. Both flags are set on the concrete class before Update.
                foreach (var doc in morslist)
                {
                    (doc.Value as ManufacturingOrder.ManufacturingOrder).inventoryTransaction = true;
                    (doc.Value as ManufacturingOrder.ManufacturingOrder).InternalUpdate = true;
                    if (doc.Value.U_Status == ManufacturingOrderStatus.Released)
                    {
                        doc.Value.U_Status = ManufacturingOrderStatus.Started;
                    }
                    if (doc.Value.Update() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CT_PF_OMOR");
                    }
                }

                // Closes the pick order when no filled row still has issued below planned,
                // ignoring empty rows. Every row at 10 of 10 closes it; one row at 8 of 10 keeps
                // it open.
                if (!pickorder.RequiredItems.Where(p => (p as PickOrder.PickOrderRequiredItems).IsRowFilled() && p.U_IssuedQty < p.U_PlannedQty).Any())
                {
                    pickorder.U_Status = PickStatus.Closed;
                }

                (pickorder as CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder).InternalUpdate = true;
                // A pick order that has not been stored yet is added, otherwise updated. This
                // saves the issued quantities, cleared picked quantities and Issued flags set
                // above.
                if ((pickorder as CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder).SupportedMethod == CylaLia.ProcessForce.API.Core.UDOBean.SupporteMethod.Add)
                {
                    pickorder.Add();
                }
                else
                {
                    pickorder.Update();
                }

                // Commits only a transaction that this method started.
                if (!independentTransaction && ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }

                // The goods issue DocEntry, returned as a string.
                documentNumer = tranNum;

                return true;
            }
            catch (SettlementAccountEnabledButNotFullyConfiguredException)
            {
                // Rolls back whatever transaction is open, including one the caller began. The two
                // known exception types are rethrown unchanged so callers can catch them by type;
                // any other error is wrapped in a UDOException.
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
            catch (Exception ex)
            {
                if (ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                references.Clear();
                throw new UDOException("Re-throwing " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Called after a failed Add. It collects item, revision, distribution number and bin for
        /// each row the query reports as a potential quantity problem. It then throws with the SAP
        /// message and only the first such row; with no rows it returns, and the caller throws the
        /// plain SAP message.
        /// </summary>
        private void CheckQtyAvailable(PickOrder.IPickOrder pickorder, string sapExceptionMessage)
        {
            var lines = new List<string>();
            using (var rs = CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.GetPotentialQtyProblem(Token, pickorder.DocEntry))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    lines.Add(string.Format("{0} ({1}) , {2}, {3}",
                        rs.Fields.Item("U_ItemCode").Value,
                        rs.Fields.Item("U_Revision").Value,
                        rs.Fields.Item("DistNumber").Value,
                        rs.Fields.Item("BinCode").Value
                        ));
                    rs.MoveNext();
                }
            }
            if (lines.Any())
            {
                var firstLine = Translation.GetTranslatedMessage("CT_PF_CannotIssueToProduction", new object[] { lines.First() });
                throw new UDOException(string.Format("SAP Error Message: {0}\n ProcessForce Error Message:{1}", sapExceptionMessage, firstLine), "IGE");
            }
        }

        /// <summary>
        /// Returns pairs read from the first two result columns of a query chosen by the production
        /// transaction type: MasterItem uses one query, any other value the parent variant.
        /// DoAction compares Item1 with the item code and Item2 with the source warehouse.
        /// </summary>
        private List<Tuple<string, string>> GetLinesToCreateStlmntAcounting(int docEntry)
        {
            var stlmntCalculationType = AccountPicker.GetproductionTransactionType(this.Token);
            var relevantWhsAndItemList = new List<Tuple<string, string>>();

            using (CTRecordset rs = stlmntCalculationType == AccountPicker.ProductionWipType.MasterItem ? CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.CreateStlmntJournalOIGE(this.Token, docEntry) : CylaLia.ProcessForce.API.Queries.Query.PickAndPackQueries.CreateStlmntJournalOIGEParent(this.Token, docEntry))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    relevantWhsAndItemList.Add(new Tuple<string, string> (rs.Fields.Item(0).Value, rs.Fields.Item(1).Value));
                    rs.MoveNext();
                }
            }
            return relevantWhsAndItemList;
        }

        private void NewMethod(Dictionary<int, int> lineRelations, Document_Lines doclines, PickOrder.IPickOrderRequiredItems item, ManufacturingOrder.IManufacturingOrder relatedmor, double pickedQty)
        {
            // Finds the manufacturing order line that the pick line is based on.
            var bmorline = relatedmor.Items.FirstOrDefault(p => p.U_LineNum == item.U_BaseLineNo);

            // A matching item adds the picked amount unchanged. A substitute item divides it by
            // U_SubRatio in decimal, so 10 picked at a ratio of 2.5 adds 4, and a zero ratio
            // throws DivideByZeroException. With no base line and base reference "HR", the amount
            // goes to the rework quantity; otherwise only the mapping is recorded.
            if (bmorline != null && item.U_ItemCode == bmorline.U_ItemCode)
            {
                (bmorline as ManufacturingOrder.ManufacturingOrderItems).U_ActualQty += pickedQty;
            }
            else if (bmorline != null && item.U_ItemCode != bmorline.U_ItemCode)
            { // recalc subratio
                (bmorline as ManufacturingOrder.ManufacturingOrderItems).U_ActualQty += (double)((decimal)pickedQty / (decimal)item.U_SubRatio);
            }
            else if (item.U_BaseRef == "HR")
            {//rework
                (relatedmor as ManufacturingOrder.ManufacturingOrder).U_ReworkQty += pickedQty;
            }
            // Maps the pick line number to the index of the issue line being filled; the same pick
            // line number arriving twice throws ArgumentException.
            lineRelations.Add(item.U_LineNum, doclines.LineNum);
        }

        private int FillSerialManagedLine(Document_Lines doclines, IEnumerable<int> relations)
        {
            int counter = 0;
            SerialNumbers sns = doclines.SerialNumbers;
            foreach (var pickedItem in pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
            {
                pickedItem.U_Issued = "Y";
                sns.SystemSerialNumber = pickedItem.U_SnSysNumber;
                var f = sns.UserFields.Fields;
                f.Item("U_Revision").Value = pickedItem.U_Revision;
                f.Item("U_RevisionDesc").Value = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(pickedItem.U_ItemCode, pickedItem.U_Revision, Token);
                // Bin rows belong to a picked row through U_SnAndBnLine matching that row's line
                // number.
                var bal = pickorder.BinAllocations.Where(p => p.U_SnAndBnLine == pickedItem.U_LineNum);
                DocumentLinesBinAllocations ba = doclines.BinAllocations;
                foreach (var item in bal)
                {
                    // counter is still the index of the serial being added, because it is
                    // incremented only after the bins are written.
                    ba.SerialAndBatchNumbersBaseLine = counter;
                    ba.Quantity = item.U_Quantity;
                    ba.BinAbsEntry = item.U_BinAbsEntry;
                    ba.Add();
                }
                counter++;
                sns.Add();
            }
            return counter;
        }

        /// <summary>
        /// Same pattern as the serial filler, except that each picked row supplies a batch number
        /// and quantity. Bins are linked by the batch's position in the line, and the number of
        /// batches added is returned.
        /// </summary>
        private int FillBatchManagedLine(Document_Lines doclines, IEnumerable<int> relations)
        {
            int counter = 0;
            foreach (var pickedItem in pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
            {
                pickedItem.U_Issued = "Y";
                doclines.BatchNumbers.BatchNumber = pickedItem.U_BnDistNumber;
                doclines.BatchNumbers.Quantity = pickedItem.U_Quantity;
                var f = doclines.BatchNumbers.UserFields.Fields;
                f.Item("U_Revision").Value = pickedItem.U_Revision;
                f.Item("U_RevisionDesc").Value = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(pickedItem.U_ItemCode, pickedItem.U_Revision, Token);

                var bal = pickorder.BinAllocations.Where(p => p.U_SnAndBnLine == pickedItem.U_LineNum);
                DocumentLinesBinAllocations ba = doclines.BinAllocations;
                foreach (var item in bal)
                {
                    ba.SerialAndBatchNumbersBaseLine = counter;
                    ba.Quantity = item.U_Quantity;
                    ba.BinAbsEntry = item.U_BinAbsEntry;
                    ba.Add();
                }
                counter++;
                doclines.BatchNumbers.Add();
            }
            return counter;
        }

        /// <summary>
        /// Non-managed items carry no batches or serials. Bin allocations are added straight to the
        /// line without a base line link, and the rows are marked issued so they are not used
        /// again.
        /// </summary>
        private int FillNoneManagedLine(Document_Lines doclines, IEnumerable<int> relations)
        {
            int counter = 0;
            foreach (var pickedItem in pickorder.PickedItems.Where(p => relations.Contains(p.U_LineNum) && p.U_Issued != "Y"))
            {
                pickedItem.U_Issued = "Y";
                var bal = pickorder.BinAllocations.Where(p => p.U_SnAndBnLine == pickedItem.U_LineNum);
                DocumentLinesBinAllocations ba = doclines.BinAllocations;
                foreach (var item in bal)
                {
                    ba.Quantity = item.U_Quantity;
                    ba.BinAbsEntry = item.U_BinAbsEntry;
                    ba.Add();
                }
            }
            return counter;
        }

        /// <summary>
        /// Fills the current issue line from the required item, using the picked quantity as the
        /// line quantity. User fields link the line to the manufacturing order (entry, number, base
        /// line) and to the pick order (entry, line, type, base reference). Returns the order from
        /// GetRelatedMor, which throws for closed or finished orders.
        /// </summary>
        private ManufacturingOrder.IManufacturingOrder FillIssueLines(string PickType, Document_Lines doclines, List<string> udfToCopyOnReceipt, PickOrder.IPickOrderRequiredItems item)
        {
            doclines.ItemCode = item.U_ItemCode;
            doclines.WarehouseCode = item.U_SrcWhsCode;
            doclines.AccountCode = item.U_AccCode;
            doclines.Quantity = item.U_PickedQty;
            doclines.CostingCode = item.U_OcrCode;
            doclines.CostingCode2 = item.U_OcrCode2;
            doclines.CostingCode3 = item.U_OcrCode3;
            doclines.CostingCode4 = item.U_OcrCode4;
            doclines.CostingCode5 = item.U_OcrCode5;
            doclines.ProjectCode = item.U_Project;
            doclines.UserFields.Fields.Item("U_DocEntry").Value = item.U_BaseEntry.ToString();
            ManufacturingOrder.IManufacturingOrder mor = GetRelatedMor(item.U_BaseEntry);

            // U_DocEntry above is written from the pick line, while U_DocNum comes from the loaded
            // order's document number.
            Fields fields = doclines.UserFields.Fields;
            fields.Item("U_DocNum").Value = mor.DocNum.ToString();
            fields.Item("U_ItemType").Value = "IT";
            fields.Item("U_LineNum").Value = item.U_BaseLineNo;

            fields.Item("U_PickEntry").Value = PickOrderID;
            fields.Item("U_PickLine").Value = item.U_LineNum;
            fields.Item("U_PickType").Value = PickType;
            fields.Item("U_BaseType").Value = "999000003";
            fields.Item("U_BaseEntry").Value = PickOrderID;
            fields.Item("U_BaseLine").Value = item.U_LineNum;
            fields.Item("U_RelatedType").Value = "-1";
            fields.Item("U_Revision").Value = item.U_Revision;
            fields.Item("U_RevisionName").Value = CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(item.U_ItemCode, item.U_Revision, Token);
            // Copies each shared user field value from the pick line onto the issue line.
            foreach (var udf in udfToCopyOnReceipt)
            {
                fields.Item(udf).Value = item.UDFItems.Item(udf).Value;
            }
            return mor;
        }

        /// <summary>
        /// Builds a journal entry without adding it, using query rows for the given document and
        /// transaction type "60". Each row contributes a balanced pair through
        /// AddProfitNadLossJournalEntryLines, and the caller must call Add.
        /// </summary>
        private JournalEntries CreateProfitAndLossJournalEntry(int docEntry)
        {
            JournalEntries jEntry = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);

            using (CTRecordset rs = ProcessForce.API.Queries.Query.SystemQueries.GetLinesForProfitAndLossJorunalEntry(Token, docEntry, "60"))
            {
                // With no rows the entry gets only header fields and no lines.
                if (rs.RecordCount > 0)
                {
                    var enableBranches = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
                    rs.MoveFirst();
                    while (!rs.EoF)
                    {
                        AddProfitNadLossJournalEntryLines(rs, jEntry.Lines, enableBranches);
                        rs.MoveNext();
                    }
                }
            }

            // DueDate is set from TaxDate here, not from DocDate.
            jEntry.Series = JurnalEntrySeries;
            jEntry.TaxDate = TaxDate;
            jEntry.DueDate = TaxDate;
            jEntry.Memo = JurnalMemo;

            jEntry.UserFields.Fields.Item("U_TransType").Value = "60";
            jEntry.UserFields.Fields.Item("U_BaseRef").Value = docEntry;

            return jEntry;
        }

        /// <summary>
        /// Writes one balanced pair per query row: a credit on the contra account and a debit on
        /// the account, both for amt. amt is the debit when positive and otherwise the credit, so
        /// debit 0 with credit 80 gives 80 on each side.
        /// </summary>
        private void AddProfitNadLossJournalEntryLines(CTRecordset rec, JournalEntries_Lines jlines, bool enableBranches)
        {
            string acct = rec.Fields.Item("Account").Value;
            string contraAcct = rec.Fields.Item("ContraAct").Value;
            double debit = (rec.Fields.Item("Debit").Value);
            double credit = (rec.Fields.Item("Credit").Value);
            var amt = debit > 0 ? debit : credit;
            int ref1 = rec.Fields.Item("Ref1").Value;
            int ref2 = rec.Fields.Item("Ref2").Value;
            string prjCode = rec.Fields.Item("Project").Value;
            string ocrCode = rec.Fields.Item("OcrCode").Value;
            string ocrCode2 = rec.Fields.Item("OcrCode2").Value;
            string ocrCode3 = rec.Fields.Item("OcrCode3").Value;
            string ocrCode4 = rec.Fields.Item("OcrCode4").Value;
            string ocrCode5 = rec.Fields.Item("OcrCode5").Value;
            int lineNumRef = rec.Fields.Item("U_LineNumRef").Value;
            int morEntry = rec.Fields.Item("U_MOREntry").Value;
            int morDocNum = rec.Fields.Item("U_MORDocNum").Value;

            // An empty account is resolved from the component item and warehouse as the inventory
            // offset profit and loss account at DocDate.
            if (string.IsNullOrEmpty(acct))
            {
                string itemCode = rec.Fields.Item("Component").Value;
                string whsCod = rec.Fields.Item("ComponentWhs").Value;

                acct = AccountPickerAdvanced.GetAdvAccount(Token, itemCode, whsCod, DocDate, InventoryAccountTypeEnum.iatInventoryOffsetProfitAndLoss);
            }

            // An empty contra account is resolved from the WIP item and warehouse as the WIP
            // offset profit and loss account.
            if (String.IsNullOrEmpty(contraAcct))
            {
                string itemCode = rec.Fields.Item("WipItem").Value;
                string whsCod = rec.Fields.Item("WipWhse").Value;
                contraAcct = AccountPickerAdvanced.GetAdvAccount(Token, itemCode, whsCod, DocDate, InventoryAccountTypeEnum.iatWipOffsetProfitAndLoss);
            }
            var fields = jlines.UserFields.Fields;
            jlines.AccountCode = contraAcct;
            jlines.ContraAccount = acct;
            jlines.Debit = 0;
            jlines.Credit = amt;

            // Dimensions and project are set only when non-empty, so blank values leave the line's
            // own defaults.
            if (!string.IsNullOrEmpty(ocrCode))
                jlines.CostingCode = ocrCode;

            if (!string.IsNullOrEmpty(ocrCode2))
                jlines.CostingCode2 = ocrCode2;

            if (!string.IsNullOrEmpty(ocrCode3))
                jlines.CostingCode3 = ocrCode3;

            if (!string.IsNullOrEmpty(ocrCode4))
                jlines.CostingCode4 = ocrCode4;

            if (!string.IsNullOrEmpty(ocrCode5))
                jlines.CostingCode5 = ocrCode5;

            if (!string.IsNullOrEmpty(prjCode))
                jlines.ProjectCode = prjCode;

            jlines.Reference1 = ref1.ToString();
            jlines.Reference2 = ref2.ToString();
            fields.Item("U_LineNumRef").Value = lineNumRef;
            fields.Item("U_MOREntry").Value = morEntry;
            fields.Item("U_MORDocNum").Value = morDocNum;

            // The final Reference2 is the manufacturing order number, because it is written after
            // ref2.
            jlines.Reference2 = morDocNum.ToString();
            // The branch comes from the manufacturing order, not from the issue's source
            // warehouse.
            if (enableBranches)
                jlines.BPLID = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, morEntry);

            jlines.Add();

            // Second line of the pair, mirroring the first with debit and credit swapped.
            jlines.AccountCode = acct;
            jlines.ContraAccount = contraAcct;
            jlines.Debit = amt;
            jlines.Credit = 0;

            if (!string.IsNullOrEmpty(ocrCode))
                jlines.CostingCode = ocrCode;

            if (!string.IsNullOrEmpty(ocrCode2))
                jlines.CostingCode2 = ocrCode2;

            if (!string.IsNullOrEmpty(ocrCode3))
                jlines.CostingCode3 = ocrCode3;

            if (!string.IsNullOrEmpty(ocrCode4))
                jlines.CostingCode4 = ocrCode4;

            if (!string.IsNullOrEmpty(ocrCode5))
                jlines.CostingCode5 = ocrCode5;

            if (!string.IsNullOrEmpty(prjCode))
                jlines.ProjectCode = prjCode;

            jlines.Reference1 = ref1.ToString();
            jlines.Reference2 = ref2.ToString();
            fields.Item("U_LineNumRef").Value = lineNumRef;
            fields.Item("U_MOREntry").Value = morEntry;
            fields.Item("U_MORDocNum").Value = morDocNum;
            jlines.Reference2 = morDocNum.ToString();
            if (enableBranches)
                jlines.BPLID = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, morEntry);

            jlines.Add();
        }

        /// <summary>
        /// Loads the order named by the item's BaseEntry. A Released order moves to Started and is
        /// saved; an order in any other status is left untouched and not saved.
        /// </summary>
        private void UpdateManufacturingOrderStatus(DeliveryLine item)
        {
            ManufacturingOrder.IManufacturingOrder mor = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as ManufacturingOrder.IManufacturingOrder;
            var key = item.BaseEntry.ToString();
            mor.GetByKey(key);
            if (mor.U_Status == ManufacturingOrderStatus.Released)
            {
                mor.U_Status = ManufacturingOrderStatus.Started;
                if (mor.Update() != 0)
                {
                    throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "CT_PF_OMOR");
                }
            }
        }

        /// <summary>
        /// Reads transaction values for the given creator and type into a dictionary keyed by
        /// DocLineNum, parsing each value with invariant culture. A duplicate line number throws
        /// ArgumentException, and no rows give an empty dictionary.
        /// </summary>
        private Dictionary<int, double> GetTransValueFromOINM(string transType, int createdBy, int docLineNum)
        {
            var transValueDictionary = new Dictionary<int, double>();
            using (CylaLia.Core.DI.Database.CTRecordset rs = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetTransValueFormOITM(this.Token, createdBy, transType))
            {
                if (rs.RecordCount > 0)
                {
                    rs.MoveFirst();
                    while (!rs.EoF)
                    {
                        transValueDictionary.Add(System.Convert.ToInt32(rs.Fields.Item("DocLineNum").Value), System.Convert.ToDouble(rs.Fields.Item("TransValue").Value, System.Globalization.CultureInfo.InvariantCulture));
                        rs.MoveNext();
                    }
                }
                return transValueDictionary;
            }
        }

        /// <summary>
        /// Returns the TransId of the journal whose CreatedBy is the given document entry and whose
        /// TransType is "60". DoAction treats a positive result as an existing journal.
        /// </summary>
        private int JournalEntryWasCreated(string docEntry)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "OJDT";
            q.SetSimpleResultFields(new string[] { "TransId" });
            q.SetSimpleWhereFields(new string[] { "CreatedBy", "TransType" });
            using (CTRecordset rs = q.ExecuteSimpleParameters(Token, new object[] { System.Convert.ToInt32(docEntry), "60" }))
            {
                return rs.Fields.Item("TransId").Value;
            }
        }

        /// <summary>
        /// Reads the product item code of a manufacturing order by its DocEntry.
        /// </summary>
        private string getMorItemCodebyDocEntry(int docentry)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "@CT_PF_OMOR";
            q.SetSimpleResultFields(new string[] { "U_ItemCode" });
            q.SetSimpleWhereFields(new string[] { "DocEntry" });
            using (CTRecordset rs = q.ExecuteSimpleParameters(Token, new object[] { docentry }))
            {
                return rs.Fields.Item("U_ItemCode").Value;
            }
        }

        /// <summary>
        /// Reads the product warehouse of a manufacturing order by its DocEntry.
        /// </summary>
        private string getMorItemWhsCodebyDocEntry(int docentry)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "@CT_PF_OMOR";
            q.SetSimpleResultFields(new string[] { "U_Warehouse" });
            q.SetSimpleWhereFields(new string[] { "DocEntry" });
            using (CTRecordset rs = q.ExecuteSimpleParameters(Token, new object[] { docentry }))
            {
                return rs.Fields.Item("U_Warehouse").Value;
            }
        }

        /// <summary>
        /// Issues only the listed pick lines. A null or empty list throws instead of falling back
        /// to the whole pick. The list stays on the instance, so a later parameterless DoAction
        /// also uses it.
        /// </summary>
        public bool DoAction(out object documentNumer, IEnumerable<int> linereferences)
        {
            LineReferences = linereferences;
            if (LineReferences == null || !linereferences.Any())
            {
                throw new LineReferencesCannotBeEmptyException(Translation.GetTranslatedMessage("CT_PF_LineReferencesCannotBeEmptyException"));
            }

            return DoAction(out documentNumer);
        }
    }
}
