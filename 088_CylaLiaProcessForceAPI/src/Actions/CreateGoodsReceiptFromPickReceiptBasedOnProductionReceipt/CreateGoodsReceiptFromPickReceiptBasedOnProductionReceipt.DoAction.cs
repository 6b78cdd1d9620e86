using CylaLia.Core;
using CylaLia.Core.AppEngine.Jobs;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Costing.Accounting;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions;
using CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Services;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Extensions;
using Database = CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        /// <summary>
        /// DocumentNumer receives the entry of the last receipt posted: the scrap/coproduct
        /// receipt's entry if that one was added, then overwritten by the finished-goods receipt's
        /// entry when that one is added; it stays 0 when neither is posted. The method returns true
        /// on success, and every failure leaves through an exception rather than a false result.
        /// </summary>
        public override bool DoAction(out object DocumentNumer)
        {
            // Manage-type codes that count as batch or serial managed. Both the short and the long
            // spelling are listed because the manage type returned by GetFreeStockQuantity is
            // matched against either form, and the issue switch further down also accepts both
            // spellings for batches and for serials.
            string[] itemTypes = { "B", "S", "BatchNumbers", "SerialNumbers" };
            // Collects the entries of every document posted in this run and supplies the main
            // receipt's temporary entry, which is written into related-entry fields while the
            // finished-goods receipt does not exist yet.
            DocumentEntriesUpdater _documentEntriesUpdater = new DocumentEntriesUpdater();
            // references and reevalInformation are instance fields reset at the start of each
            // call, so a reused action object never carries references or revaluation data from an
            // earlier run.
            references = new List<DocRef>();
            DocumentNumer = 0;
            // Becomes true only when the caller already holds an open transaction; in that case
            // this method neither starts nor commits one and leaves the commit to the caller.
            bool connectionInTransaction = false;
            bool HasBranches = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
            // When set, issue, scrap and coproduct lines take their distribution rules from the
            // manufacturing order header and their project from the finished-good row, instead of
            // from each order line.
            bool CopyFromRulesKey = GeneralSettings.BackflushDistributionRulesFromHeader;
            reevalInformation = new List<ReevaluationInformations>();
            // Shared rounding helper; every computed quantity is passed through
            // RoundToQuantityDecimalPlaces and every non-stock journal value through
            // RoundToAmountDecimalPlaces before it is compared or posted.
            var roundingHelperManger = new RoundingTools(Token);

            // Checks the bin movements of each outgoing document just before it is added; when a
            // check fails the run aborts with the first error message of the result.
            var inventoryRestrictionsManager = new InventoryRestrictionsManager(new BinLocationsQuantityService(Token),
                                                                                new BinLocationsRestrictionService(Token),
                                                                                new ItemsDataService(Token));

            try
            {
                int mainDocEntry;

                // Company setting read once, compared case-insensitively with "Y"; when on, a
                // profit-and-loss journal entry is requested after each posted issue and receipt,
                // and added only when the helper reports one was created.
                bool useProductionPriceList = Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

                // A pick receipt supplied by the caller is used as it is; otherwise it is loaded
                // by PickReceiptID, and any nonzero result from GetByKey stops the action before
                // anything is built.
                if (PickReceipt == null)
                {
                    pickReceipt = UdoFactoryClass.CreateDocument(Token, ObjectTypes.PickReceipt);

                    if (((IUDOBean)pickReceipt).GetByKey(PickReceiptID.ToString()) != 0)
                        throw new UDOException("Cannot GetPickReceipt", "CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt");
                }
                else
                {
                    this.pickReceipt = PickReceipt;
                }

                // When set, the free-stock shortfall check for backflushed components applies to
                // every stock item and not only to batch or serial items, and the residual-issue
                // path caps the issued quantity at free stock.
                bool blockZeroQ = Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "BlockZeroQ").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

                // A closed pick receipt has nothing left to receipt, so the run stops with a
                // translated message.
                if (pickReceipt.U_Status == PickStatus.Closed)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PickReceiptClosedIssue"), "");
                }

                // -1 means no branch. With branches enabled, the branch of the first required
                // line's destination warehouse is used for all three inventory documents, every
                // purchase delivery and the settlement journal lines of this run.
                int branchCod = -1;
                if (HasBranches)
                {
                    pickReceipt.RequiredItems.SetCurrentLine(0);
                    branchCod = CylaLia.Core.DI.Tools.ItemUtils.GetBranchCode(Token, pickReceipt.RequiredItems.U_DstWhsCode);
                }

                // Finished-goods lines (HR) picked and not yet receipted (only the given lines
                // when line references were passed), grouped per
                // manufacturing order and destination warehouse. Each group becomes one pass that
                // books time and backflushes against that order.
                var finishedGoods = pickReceipt.RequiredItems.Where(IsHrRequiredItemReceivable)
                                                           .GroupBy(m => new { m.U_BaseEntry, m.U_DstWhsCode })
                                                           .Select(m => new { DocEntru = m.Key, Items = m });

                // Valuation modes read once for the run: receiptReevaluationType values non-stock
                // component journal lines, scrapReevaluationType prices scrap lines and
                // coProductReevaluationType prices coproduct lines, both automatic and manual.
                var receiptReevaluationType = ItemUtils.GetReceiptReevaluationType(Token);
                var scrapReevaluationType = ItemUtils.GetScrapReevaluationType(Token);
                var coProductReevaluationType = ItemUtils.GetCoproductReevaluationType(Token);

                // A single time recording gathers the backflushed resource time of every order in
                // the run and is flagged as backflushed; it is only added later if at least one
                // line was booked on it.
                IOperationTimeRecording operationTimeRecording = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording);
                ((OperationTimeRecording)operationTimeRecording).U_Backflushed = YesNoType.Yes;

                // Three inventory documents are built side by side: materialsTransfer receives the
                // finished goods, issues takes out backflushed components and entries receives
                // scraps and coproducts. In the DI API each Lines object starts on one empty
                // current line and Add() appends a fresh one, so fields are filled first and Add()
                // is called last.
                var materialsTransfer = (SAPbobsCOM.Documents)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry);
                // Keyed by subcontractor code: one purchase delivery per subcontractor together
                // with a negative placeholder number, so every subcontracted component line for
                // the same vendor ends up in one document.
                var batchesTransfers = new Dictionary<string, Tuple<SAPbobsCOM.Documents, int>>();

                // Subcontracting
                bool enabled;
                int series;
                // enabled gates the subcontracting branch for external orders; series is assigned
                // to every purchase delivery created in this run.
                GetSubcontractingSettings(out enabled, out series);

                // Cached line and user-field objects; they always address the current line, so
                // values written through them land on whichever line is open at that moment.
                Document_Lines materialsTransferLines = materialsTransfer.Lines;
                SAPbobsCOM.Fields materialsTransferUserFields = materialsTransferLines.UserFields.Fields;

                var issues = (SAPbobsCOM.Documents)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit);
                Document_Lines issuesLines = issues.Lines;

                var entries = (SAPbobsCOM.Documents)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenEntry);
                Document_Lines entriesLines = entries.Lines;
                SAPbobsCOM.Fields entriesUserFields = entriesLines.UserFields.Fields;

                // All three inventory documents are marked as coming from production through the
                // header user field.
                materialsTransfer.UserFields.Fields.Item("U_FromProduction").Value = "Y";
                issues.UserFields.Fields.Item("U_FromProduction").Value = "Y";
                entries.UserFields.Fields.Item("U_FromProduction").Value = "Y";

                // Zero keeps the receipt's default series.
                if (GenEntrySeries != 0)
                    materialsTransfer.Series = GenEntrySeries;

                // Memos are normalised to non-null and cut to 254 characters, so later length
                // checks and string concatenations never see null or an overlong value.
                if (DocumentMemo == null)
                    DocumentMemo = string.Empty;
                if (JurnalMemo == null)
                    JurnalMemo = string.Empty;

                if (DocumentMemo.Length > 254)
                    DocumentMemo = DocumentMemo.Substring(0, 254);
                if (JurnalMemo.Length > 254)
                    JurnalMemo = JurnalMemo.Substring(0, 254);

                var NonStockJournalLines = new List<NonStockJournalLine>();

                materialsTransfer.Comments = DocumentMemo;

                // An empty journal memo leaves the receipt's own default journal memo in place.
                if (!string.IsNullOrEmpty(JurnalMemo))
                    materialsTransfer.JournalMemo = JurnalMemo;
                materialsTransfer.DocDate = DocDate;
                materialsTransfer.TaxDate = TaxDate;
                materialsTransfer.PaymentGroupCode = -2;

                issues.Series = BackFlushExitSeries;
                issues.DocDate = DocDate;
                // Issue price setting from the configuration table; it is applied to the goods
                // issue only when it is greater than zero.
                int infoIssPrice = Database.QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_CONFIG", "U_InfoIssPrice");
                if (infoIssPrice > 0)
                    issues.PaymentGroupCode = infoIssPrice;

                entries.DocDate = DocDate;
                entries.TaxDate = TaxDate;
                entries.PaymentGroupCode = -2;
                entries.Series = BackFlushEntrySeries;

                // Each entry holds an issue line number, the costs-by-type account, the settlement
                // account and a warehouse value shown in the error text. After the issue is
                // posted, one balanced pair of journal lines is written per entry.
                var finalMorsDocument = new List<Tuple<int, String, String, String>>();
                // The pick receipt's UDO code, written to U_PickType on every generated document
                // line.
                string _updateProdDocNum = ((CylaLia.ProcessForce.API.Documents.PickReceipt.PickReceipt)pickReceipt).UDOCode;
                // Order numbers of every processed group, joined into the comments of the issue
                // and the scrap/coproduct receipt; an order whose rows are split over two
                // destination warehouses appears twice.
                var reevaluationMorEntries = new List<int>();
                if (HasBranches)
                {
                    materialsTransfer.BPL_IDAssignedToInvoice = branchCod;
                    entries.BPL_IDAssignedToInvoice = branchCod;
                    issues.BPL_IDAssignedToInvoice = branchCod;
                }

                // Names of required-item user fields that GetUserFieldsToCopy returns for the two
                // given tables. They are copied onto receipt lines inside try/catch, so a name
                // that cannot be set is skipped without failing the run.
                var reqItemsUDFNames = CylaLia.Core.DI.Tools.UDFTools.GetUserFieldsToCopy(Token, pickReceipt.RequiredItems.UDFItems.getUDFNames(), "@CT_PF_PRE1", "IGN1");

                // Per group the order is loaded and checked, backflushed resource time is booked,
                // and then each required row adds one finished-goods line together with its
                // component issue lines and its scrap and coproduct receipt lines.
                foreach (var fgDoc in finishedGoods)
                {
                    var mor = GetMor(fgDoc.DocEntru.U_BaseEntry);
                    reevaluationMorEntries.Add(mor.DocNum);

                    // An order that is closed or finished cannot receive more output; the whole
                    // run is aborted with the order number in the message.
                    if (mor.U_Status == CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.Closed || mor.U_Status == CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.Finished)
                    {
                        throw new ManufacturiongOrderIsClosedException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_IS_CLOSED_RECEIPT", new object[] { mor.DocNum }));
                    }
                    // Every group overwrites these dates with the same run values, so all time
                    // lines share one document date and posting date.
                    operationTimeRecording.U_DocDate = TaxDate;
                    operationTimeRecording.U_PostingDate = DocDate;

                    // When nothing has been received on the order yet, queue, setup and stock time
                    // are booked in addition to run time; every later receipt books run time only.
                    var fromScratch = mor.U_ActualQty == 0;

                    // Total picked quantity of the group; resource quantities are scaled by its
                    // share of the order quantity.
                    double totalQtyForBaseDoc = fgDoc.Items.Sum(item => item.U_PickedQty);
                    int precisionForMachines = UnitConverter.GetQuantityDecimalPrecision(Token);
                    foreach (var oper in mor.RoutingOperations.Where(x => x.U_Status != PFOperationStatus.Closed))
                    {
                        var machinesQty = new Dictionary<int, double>();
                        foreach (var operResources in mor.RoutingOperationResources.Where(x => x.U_RtgOprCode == oper.U_RtgOprCode))
                        {
                            // Planned resource quantity scaled by the share of the order received
                            // now, rounded to the quantity precision. For planned 8, group total 5
                            // and order quantity 20: 8 * (5 / 20) = 2. Labour books the full group
                            // quantity instead, and machine quantities are stored by line number
                            // for their tools.
                            var quantity = Math.Round(operResources.U_PlannedQty * (totalQtyForBaseDoc / mor.U_Quantity), precisionForMachines);
                            switch (operResources.U_RscType)
                            {
                                case ResourceType.Machine:
                                    machinesQty.Add(operResources.U_LineNum, quantity);
                                    break;

                                case ResourceType.Labour:
                                    quantity = totalQtyForBaseDoc;
                                    break;
                            }
                            // Only backflushed resources book time automatically; each booking
                            // carries the main receipt's object code, its temporary entry and the
                            // finished-goods line currently open.
                            if (operResources.U_IssueType == IssueType.BackFlush)
                            {
                                var mo = operResources as ManufacturingOrderRoutingOperationResources;
                                if (fromScratch)
                                {
                                    AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.QueueTime, quantity, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                                    AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.SetupTime, quantity, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                                    AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.StockTime, quantity, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                                }
                                AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.RunTime, quantity, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                            }
                        }

                        // Backflushed, active tools of this operation book time with the quantity
                        // of the machine they belong to.
                        foreach (var anotherOperResources in mor.RoutingOperationResources.Where(x => x.U_RtgOprCode == oper.U_RtgOprCode && x.U_RscType == ResourceType.Tool && x.U_IssueType == IssueType.BackFlush && x.U_Active == YesNoType.Yes))
                        {
                            // A backflushed tool books the quantity computed for its machine in
                            // this operation; its machine line number is looked up in machinesQty,
                            // which the resource loop above filled for this operation only.
                            var tmp = machinesQty[anotherOperResources.U_MachineLineNum];
                            var mo = anotherOperResources as ManufacturingOrderRoutingOperationResources;
                            if (fromScratch)
                            {
                                AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.QueueTime, tmp, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                                AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.SetupTime, tmp, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                                AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.StockTime, tmp, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                            }
                            AddLineToTimeBookingBackflush(operationTimeRecording.Lines, mor, mo, RecordingTimeType.RunTime, tmp, materialsTransfer.DocObjectCodeEx, _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue, materialsTransferLines.LineNum);
                        }
                    }
                    // Configuration flags re-read for each group. issueResidualQty lets
                    // outstanding residual quantities be issued along with this backflush;
                    // correctBackFlush is the inverse of U_NoCorrectedFixedBackflush and enables
                    // the over-result correction for components that are not issue type "B".
                    bool issueResidualQty = Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_IssueResidualQuantity").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                    bool correctBackFlush = !Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_NoCorrectedFixedBackflush").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

                    // The order's revision and its name are stamped on every finished-goods line
                    // of the group.
                    var moRevision = mor.U_Revision;
                    var revisionName = ItemUtils.GetRevisionName(mor.U_ItemCode, mor.U_Revision, Token);

                    foreach (PickReceiptRequiredItems finalgoodRow in fgDoc.Items)
                    {
                        // Fills the current finished-goods line. It is committed only by
                        // materialsTransferLines.Add() at the end of this row's body, after its
                        // issue, scrap and coproduct lines are built, so their related-line fields
                        // read this line's LineNum.
                        materialsTransferLines.ItemCode = finalgoodRow.U_ItemCode;
                        materialsTransferLines.Quantity = finalgoodRow.U_PickedQty;
                        materialsTransferLines.WarehouseCode = finalgoodRow.U_DstWhsCode;
                        materialsTransferLines.UserFields.Fields.Item("U_Revision").Value = moRevision;
                        materialsTransferLines.UserFields.Fields.Item("U_RevisionName").Value = revisionName;
                        materialsTransferLines.AccountCode = finalgoodRow.U_AccCode;
                        materialsTransferLines.UnitPrice = finalgoodRow.U_Price;
                        materialsTransferLines.CostingCode = finalgoodRow.U_OcrCode;
                        materialsTransferLines.CostingCode2 = finalgoodRow.U_OcrCode2;
                        materialsTransferLines.CostingCode3 = finalgoodRow.U_OcrCode3;
                        materialsTransferLines.CostingCode4 = finalgoodRow.U_OcrCode4;
                        materialsTransferLines.CostingCode5 = finalgoodRow.U_OcrCode5;
                        materialsTransferLines.ProjectCode = finalgoodRow.U_Project;
                        // Links the line to the order and to the pick receipt row; U_LineNum is 0
                        // for the finished good, and the base entry and base line point at this
                        // required row of the pick receipt.
                        materialsTransferUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                        materialsTransferUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                        materialsTransferUserFields.Item("U_ItemType").Value = "HR";
                        materialsTransferUserFields.Item("U_LineNum").Value = 0;
                        materialsTransferUserFields.Item("U_PickEntry").Value = PickReceiptID;
                        materialsTransferUserFields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                        materialsTransferUserFields.Item("U_PickType").Value = _updateProdDocNum;
                        materialsTransferUserFields.Item("U_BaseType").Value = "999000003";
                        materialsTransferUserFields.Item("U_BaseEntry").Value = finalgoodRow.DocEntry;
                        materialsTransferUserFields.Item("U_BaseLine").Value = finalgoodRow.U_LineNum;
                        materialsTransferUserFields.Item("U_RelatedType").Value = "-1";

                        // Remembers the receipt line so that, after the issue and receipt are
                        // posted, revalued lines can get their recalculated line totals.
                        ReevaluationInformations reevalStruct = new ReevaluationInformations();
                        // ReceiptLineNum is the line index later restored with SetCurrentLine to
                        // write LineTotal; TotalLineValue starts at zero, and only entries later
                        // flagged Update and not valued at standard are applied.
                        reevalStruct.ItemCode = finalgoodRow.U_ItemCode;
                        reevalStruct.MorDocEntry = mor.DocEntry;
                        reevalStruct.ReceiptLineNum = materialsTransferLines.LineNum;
                        reevalStruct.ReceiptQuantity = finalgoodRow.U_PickedQty;
                        reevalStruct.TotalLineValue = 0;
                        reevalStruct.EvalType = CylaLia.Core.DI.Tools.ItemUtils.GetItemEvalType(Token, finalgoodRow.U_ItemCode);
                        reevalStruct.Revision = mor.U_Revision;
                        reevalStruct.WhsCode = finalgoodRow.U_DstWhsCode;
                        reevalStruct.RoutingCode = mor.U_RtgCode;
                        reevalStruct.RequiredItemLine = finalgoodRow;
                        reevalInformation.Add(reevalStruct);

                        // Each user field is copied on its own; a failure on one name is swallowed
                        // so the remaining names are still copied.
                        foreach (var udfName in reqItemsUDFNames)
                        {
                            try
                            {
                                materialsTransferLines.UserFields.Fields.Item(udfName).Value = finalgoodRow.UDFItems.Item(udfName).Value;
                            }
                            catch { }
                        }
                        // Index of the batch or serial entry inside this receipt line; bin
                        // allocations refer to it through SerialAndBatchNumbersBaseLine.
                        var serialBatchBaseLine = 0;
                        // "B" takes the batch branch, "S" the serial branch, and any other manage
                        // type only carries bin allocations.
                        string itemManagementType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, finalgoodRow.U_ItemCode);
                        switch (itemManagementType)
                        {
                            case "B":
                                {
                                    // Unreceipted picked rows for this required line, grouped by
                                    // batch number so each batch becomes one batch entry with the
                                    // summed quantity. Rows of 2 and 3 from batch A and 4 from
                                    // batch B give A = 5 and B = 4.
                                    var groupPickedItems = pickReceipt.PickedItems.Where(pickedRow => pickedRow.U_ItemCode == finalgoodRow.U_ItemCode && pickedRow.U_ReqItmLn == finalgoodRow.U_LineNum && pickedRow.U_Receipted != "Y"
                                                                                                          ).GroupBy(pickedRow => pickedRow.U_BnDistNumber)
                                                                                               .Select(gr => new
                                                                                               {
                                                                                                   DistNum = gr.Key,
                                                                                                   Rows = gr,
                                                                                                   Sum = gr.Sum(x => x.U_Quantity),
                                                                                                   LineNums = gr.Select(x => x.U_LineNum).ToArray()
                                                                                               });
                                    serialBatchBaseLine = 0;

                                    foreach (var group in groupPickedItems)
                                    {
                                        // Batch attributes are taken from the first picked row of
                                        // the batch; other rows of the same batch contribute only
                                        // quantity and bin allocations.
                                        var serial = group.Rows.First();
                                        materialsTransferLines.BatchNumbers.BatchNumber = group.DistNum;
                                        materialsTransferLines.BatchNumbers.Quantity = group.Sum;
                                        DateTime date;
                                        date = serial.U_BnInDate;
                                        // DateTime.MinValue and MaxValue are treated as "not set",
                                        // so those dates are left off the batch; a missing
                                        // manufacturing date falls back to the company date.
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) materialsTransferLines.BatchNumbers.AddmisionDate = date;
                                        date = serial.U_BnExpDate;
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) materialsTransferLines.BatchNumbers.ExpiryDate = date;
                                        date = serial.U_BnMnfDate;
                                        materialsTransferLines.BatchNumbers.ManufacturingDate = (date != DateTime.MinValue && date != DateTime.MaxValue) ? date : ConnectionHolder.GetCompanyDate(Token);
                                        materialsTransferLines.BatchNumbers.ManufacturerSerialNumber = serial.U_BnMnfSerial;
                                        materialsTransferLines.BatchNumbers.InternalSerialNumber = serial.U_BnLotNumber;
                                        materialsTransferLines.BatchNumbers.Location = serial.U_Location;
                                        materialsTransferLines.BatchNumbers.Notes = serial.U_BnNotes;

                                        // Additional batch details go into the batch user fields;
                                        // every date field follows the same unset rule, and the
                                        // order entry is written as the manufacturing document.
                                        var udf = materialsTransferLines.BatchNumbers.UserFields.Fields;
                                        udf.Item("U_MnfDocEntry").Value = mor.DocEntry;
                                        udf.Item("U_SupNumber").Value = serial.U_SupNumber;
                                        if (serial.U_BnConsDate != DateTime.MinValue && serial.U_BnConsDate != DateTime.MaxValue) udf.Item("U_ConsDate").Value = serial.U_BnConsDate;
                                        if (serial.U_BnInspDate != DateTime.MinValue && serial.U_BnInspDate != DateTime.MaxValue) udf.Item("U_InDate").Value = serial.U_BnInspDate;
                                        if (serial.U_BnLInspDate != DateTime.MinValue && serial.U_BnLInspDate != DateTime.MaxValue) udf.Item("U_LstInDate").Value = serial.U_BnLInspDate;
                                        if (serial.U_BnNInspDate != DateTime.MinValue && serial.U_BnNInspDate != DateTime.MaxValue) udf.Item("U_NxtInDate").Value = serial.U_BnNInspDate;
                                        if (!string.IsNullOrEmpty(serial.U_Revision))
                                        {
                                            udf.Item("U_Revision").Value = serial.U_Revision;
                                            udf.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(serial.U_ItemCode, serial.U_Revision, Token);
                                        }
                                        if (serial.U_BnWConsDate != DateTime.MinValue && serial.U_BnWConsDate != DateTime.MaxValue) udf.Item("U_WCoDate").Value = serial.U_BnWConsDate;
                                        if (serial.U_BnWExpDate != DateTime.MinValue && serial.U_BnWExpDate != DateTime.MaxValue) udf.Item("U_WExDate").Value = serial.U_BnWExpDate;
                                        udf.Item("U_QCStatus").Value = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatusConverter.Convert(serial.U_BnQCStatus);
                                        udf.Item("U_Remarks").Value = serial.U_Remarks;
                                        if (serial.U_BestBefDate != DateTime.MinValue && serial.U_BestBefDate != DateTime.MaxValue) udf.Item("U_BestBefDate").Value = serial.U_BestBefDate;
                                        udf.Item("U_Origin").Value = serial.U_Origin;

                                        // Every user field of the picked row is tried on the
                                        // batch; names without a matching batch field are skipped
                                        // by the empty catch.
                                        foreach (var udfName in serial.UDFItems.getUDFNames())
                                        {
                                            try
                                            {
                                                udf.Item(udfName).Value = serial.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        // Bins of every picked row in this batch are attached to
                                        // the current batch index before the batch entry is added,
                                        // which is why the index is incremented only after
                                        // BatchNumbers.Add().
                                        foreach (int id in group.LineNums)
                                        {
                                            foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedBinLocation.U_SnAndBnLine == id))
                                            {
                                                materialsTransferLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                                materialsTransferLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                                materialsTransferLines.BinAllocations.Quantity = binLocation.U_Quantity;

                                                materialsTransferLines.BinAllocations.Add();
                                            }
                                        }
                                        materialsTransferLines.BatchNumbers.Add();
                                        ++serialBatchBaseLine;
                                    }
                                    break;
                                }
                            case "S":
                                {
                                    // Each picked row is one serial number; its bin, if any, gets
                                    // quantity 1, and only the first allocation found for the row
                                    // is used.
                                    var batchNumbers = materialsTransferLines.SerialNumbers;
                                    var result = pickReceipt.PickedItems.Where(pickedRow => pickedRow.U_ItemCode == finalgoodRow.U_ItemCode && pickedRow.U_ReqItmLn == finalgoodRow.U_LineNum && pickedRow.U_Receipted != "Y");
                                    // Revision names are fetched once for the distinct item and
                                    // revision pairs instead of once per serial.
                                    var revisionNames = ItemUtils.GetRevisionNames(result.Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_Revision)).Distinct(), Token);
                                    serialBatchBaseLine = 0;
                                    foreach (var serial in result)
                                    {
                                        batchNumbers.InternalSerialNumber = serial.U_SnDistNumber;
                                        batchNumbers.BatchID = serial.U_SnLotNumber;
                                        batchNumbers.ManufacturerSerialNumber = serial.U_SnMnfNumber;
                                        batchNumbers.ExpiryDate = serial.U_BnExpDate;
                                        batchNumbers.ManufactureDate = serial.U_BnMnfDate;
                                        // Reception date falls back to the company date when the
                                        // picked row has none; the other serial dates are copied
                                        // as they are.
                                        batchNumbers.ReceptionDate = (serial.U_BnInDate == DateTime.MinValue || serial.U_BnInDate == DateTime.MaxValue) ? ConnectionHolder.GetCompanyDate(Token) : serial.U_BnInDate;
                                        batchNumbers.WarrantyStart = serial.U_BnWConsDate;
                                        batchNumbers.WarrantyEnd = serial.U_BnWExpDate;
                                        batchNumbers.Location = serial.U_Location;
                                        batchNumbers.Notes = serial.U_BnNotes;
                                        var udf = materialsTransferLines.SerialNumbers.UserFields.Fields;
                                        udf.Item("U_Revision").Value = serial.U_Revision;
                                        udf.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(revisionNames, serial.U_ItemCode, serial.U_Revision);
                                        foreach (string udfName in serial.UDFItems.getUDFNames())
                                        {
                                            try
                                            {
                                                udf.Item(udfName).Value = serial.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        var binLocation = pickReceipt.BinAllocations.Where(bin => bin.U_SnAndBnLine == serial.U_LineNum).FirstOrDefault();
                                        if (binLocation != null)
                                        {
                                            materialsTransferLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                            materialsTransferLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                            materialsTransferLines.BinAllocations.Quantity = 1;

                                            materialsTransferLines.BinAllocations.Add();
                                        }

                                        ++serialBatchBaseLine;
                                        batchNumbers.Add();
                                    }
                                    break;
                                }
                            default:
                                {
                                    // Bins of all unreceipted picked rows for this required line
                                    // go onto the receipt line without a batch or serial base
                                    // line.
                                    var pickedItems = pickReceipt.PickedItems.Where(x => x.U_ReqItmLn == finalgoodRow.U_LineNum && x.U_Receipted != "Y").Select(x => x.U_LineNum);
                                    foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedItems.Contains(pickedBinLocation.U_SnAndBnLine)))
                                    {
                                        materialsTransferLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                        materialsTransferLines.BinAllocations.Quantity = binLocation.U_Quantity;

                                        materialsTransferLines.BinAllocations.Add();
                                    }
                                    break;
                                }
                        }
                        // Only filled component rows take part in the backflush.
                        var morItems = mor.Items.Where(x => (x as ChildBeans).IsRowFilled());
                        // Quantities are converted to decimal so the ratio below does not carry
                        // binary floating-point error into the rounding and the comparisons that
                        // follow.
                        var morQuantityDecimalPrecision = (decimal)mor.U_Quantity;
                        var actualQuantityDecimalPrecision = (decimal)mor.U_ActualQty;
                        var finalPickedQuantityDecimalPrecision = (decimal)finalgoodRow.U_PickedQty;
                        foreach (IManufacturingOrderItems morItemRow in morItems)
                        {
                            var morItemResultsDecimalPrecision = (decimal)morItemRow.U_Result;
                            var morItemActualQtyDecimalPrecision = (decimal)morItemRow.U_ActualQty;
                            var morItemResidualQtyDecimalPrecision = (decimal)morItemRow.U_ResidualQty;

                            ((ManufacturingOrderItems)morItemRow).U_Locked = YesNoType.Yes;

                            // True for stock items, which go through the goods issue; otherwise
                            // the quantity only raises the order line and may produce a non-stock
                            // journal line or a subcontracting delivery line.
                            bool itemDynamicStock = CylaLia.Core.DI.Tools.ItemUtils.GetItemStockType(Token, morItemRow.U_ItemCode);

                            decimal executeQty = 0, residualToExecute = 0;
                            // Quantity due from the share of the order received so far including
                            // this row, minus what is already issued or residual. Order quantity
                            // 10, result 20, order actual 4, picked 2, component actual 8,
                            // residual 0: 20 / 10 * (4 + 2) - 8 = 4. The order actual grows after
                            // each row, so a second row continues from the new total.
                            decimal pickedQty = roundingHelperManger.RoundToQuantityDecimalPlaces(morItemResultsDecimalPrecision / morQuantityDecimalPrecision * (actualQuantityDecimalPrecision + finalPickedQuantityDecimalPrecision) -
                                                                                                  (morItemActualQtyDecimalPrecision + morItemResidualQtyDecimalPrecision));
                            // Components with issue type "B" always take the proportional
                            // quantity.
                            if (morItemRow.U_IssueType == "B")
                            {
                                executeQty = pickedQty;
                            }
                            else if (correctBackFlush && (pickedQty + morItemActualQtyDecimalPrecision + morItemResidualQtyDecimalPrecision) > morItemResultsDecimalPrecision && pickedQty > (decimal)0.0)
                            {
                                executeQty = pickedQty;
                            }
                            else
                            {
                                // Otherwise the whole remaining quantity is due: result 20 minus
                                // actual 8 and residual 0 gives 12. Once that is issued, later
                                // rows of the same order compute 0 and skip the component.
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces((morItemResultsDecimalPrecision - (morItemActualQtyDecimalPrecision + morItemResidualQtyDecimalPrecision)));
                            }

                            // Nothing is due and there is no residual that may be issued, so the
                            // component is skipped for this row.
                            if (executeQty <= (decimal)0.0 && (morItemRow.U_ResidualQty <= 0.0 || !issueResidualQty))
                            {
                                continue;
                            }

                            if (itemDynamicStock)
                            {
                                decimal issueQty = 0;
                                decimal freeStockQty = 0;
                                string manageType = string.Empty;
                                // Free stock for the item, warehouse, revision and bin; the out
                                // value is the manage type that decides between batch, serial and
                                // plain handling below.
                                freeStockQty = GetFreeStockQuantity(morItemRow.U_ItemCode, morItemRow.U_WhsCode, morItemRow.U_Revision, morItemRow.U_BinCode, out manageType);
                                bool isBatchOrSerial = itemTypes.Contains(manageType);
                                // True when the free stock cannot cover the due quantity.
                                bool restrictNegativeAllocation = freeStockQty < executeQty;
                                // Bin management of the component's warehouse is read from the
                                // warehouse master; bins count as used only when the row also
                                // names a bin.
                                bool useBins = Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OWHS", "BinActivat", "WhsCode", morItemRow.U_WhsCode) == "Y";
                                bool binsUsed = useBins && !string.IsNullOrEmpty(morItemRow.U_BinCode);

                                // Shortfall with blockZeroQ on, or for batch or serial items: if
                                // the row accepts a lower quantity, free stock is issued and the
                                // gap is added to residual; otherwise the run fails. Due 5 and
                                // free 3 issue 3 and raise residual by 2.
                                if ((restrictNegativeAllocation) && (blockZeroQ | isBatchOrSerial))
                                {
                                    if (morItemRow.U_AcptLowerQty == YesNoType.Yes)
                                    {
                                        issueQty = freeStockQty;
                                        residualToExecute = executeQty - issueQty;
                                        ((ManufacturingOrderItems)morItemRow).U_ResidualQty += (double)residualToExecute;

                                        // With nothing free the row is skipped, and the whole
                                        // shortfall has already been added to residual.
                                        if (roundingHelperManger.RoundToQuantityDecimalPlaces(issueQty) <= (decimal)0.0)
                                        {
                                            continue;
                                        }

                                        issuesLines.ItemCode = morItemRow.U_ItemCode;
                                        issuesLines.Quantity = (double)issueQty;
                                    }
                                    else
                                        throw new QuantityToLowForBackflushItemsException(CylaLia.Core.Translations.Translation.GetTranslatedMessage((isBatchOrSerial) ? "CT_PF_MOR_IssueBackflushBatchSerialItemQtyError" : "CT_PF_MOR_IssueBackflushItemQtyError", new object[] { morItemRow.U_ItemCode, morItemRow.U_Revision, morItemRow.U_LineNum, mor.DocNum }));

                                }
                                else if (issueResidualQty && (blockZeroQ | binsUsed))
                                {
                                    // Residual issue with blocking or bins: due plus residual is
                                    // issued when stock leaves room for it, otherwise all free
                                    // stock. Free 10, due 4, residual 3: 6 is not below 3, so 7 is
                                    // issued; with free 5, 1 < 3, so 5 is issued.
                                    issueQty = (freeStockQty - executeQty) < morItemResidualQtyDecimalPrecision ? freeStockQty : morItemResidualQtyDecimalPrecision + executeQty;

                                    // Nothing to issue, so the due quantity is carried into
                                    // residual and the component is skipped.
                                    if (roundingHelperManger.RoundToQuantityDecimalPlaces(issueQty) <= (decimal)0.0)
                                    {
                                        ((ManufacturingOrderItems)morItemRow).U_ResidualQty += (double)executeQty;
                                        continue;
                                    }
                                    issuesLines.ItemCode = morItemRow.U_ItemCode;

                                    issuesLines.Quantity = (double)issueQty;
                                }
                                else if (issueResidualQty)
                                {
                                    // Residual issue without those limits: due plus residual is
                                    // issued and residual is cleared. Due 4 and residual 3 issue
                                    // 7.
                                    issueQty = executeQty + morItemResidualQtyDecimalPrecision;
                                    if (roundingHelperManger.RoundToQuantityDecimalPlaces(issueQty) <= (decimal)0.0)
                                    {
                                        ((ManufacturingOrderItems)morItemRow).U_ResidualQty += (double)executeQty;
                                        continue;
                                    }
                                    ((ManufacturingOrderItems)morItemRow).U_ResidualQty = 0.0d;
                                    issuesLines.ItemCode = morItemRow.U_ItemCode;
                                    issuesLines.Quantity = (double)issueQty;
                                }
                                else
                                {
                                    // Plain case: exactly the due quantity is issued, and the
                                    // component is skipped when that rounds to zero or below.
                                    issueQty = executeQty;
                                    if (roundingHelperManger.RoundToQuantityDecimalPlaces(issueQty) <= (decimal)0.0)
                                    {
                                        continue;
                                    }
                                    issuesLines.ItemCode = morItemRow.U_ItemCode;
                                    issuesLines.Quantity = (double)issueQty;
                                }
                                SetUsedQuantity(morItemRow.U_ItemCode, issueQty);
                                // Issue account from AccountPickerAdvanced for the order item,
                                // order warehouse, component and component warehouse; an empty
                                // result leaves the line's default account.
                                string account_Code = AccountPickerAdvanced.GetIssueAccount(mor.U_ItemCode, mor.U_Warehouse, morItemRow.U_ItemCode, morItemRow.U_WhsCode, Token, TaxDate, morItemRow);

                                if (!string.IsNullOrEmpty(account_Code))
                                {
                                    issuesLines.AccountCode = account_Code;
                                }
                                issuesLines.CostingCode = CopyFromRulesKey ? mor.U_OcrCode : morItemRow.U_OcrCode;
                                issuesLines.CostingCode2 = CopyFromRulesKey ? mor.U_OcrCode2 : morItemRow.U_OcrCode2;
                                issuesLines.CostingCode3 = CopyFromRulesKey ? mor.U_OcrCode3 : morItemRow.U_OcrCode3;
                                issuesLines.CostingCode4 = CopyFromRulesKey ? mor.U_OcrCode4 : morItemRow.U_OcrCode4;
                                issuesLines.CostingCode5 = CopyFromRulesKey ? mor.U_OcrCode5 : morItemRow.U_OcrCode5;
                                issuesLines.ProjectCode = CopyFromRulesKey ? finalgoodRow.U_Project : morItemRow.U_Project;

                                SAPbobsCOM.Fields issuesUserFields = issuesLines.UserFields.Fields;
                                // Links the issue line to the order line and the pick receipt row;
                                // U_RelatedEntry holds the temporary main-receipt entry and
                                // U_RelatedLine the finished-goods line currently being built.
                                issuesUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                                issuesUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                                issuesUserFields.Item("U_ItemType").Value = "IT";
                                issuesUserFields.Item("U_LineNum").Value = morItemRow.U_LineNum;
                                issuesUserFields.Item("U_PickEntry").Value = PickReceiptID;
                                issuesUserFields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                                issuesUserFields.Item("U_PickType").Value = _updateProdDocNum;
                                issuesUserFields.Item("U_BaseType").Value = "-1";
                                issuesUserFields.Item("U_RelatedType").Value = materialsTransfer.DocObjectCodeEx;
                                issuesUserFields.Item("U_RelatedEntry").Value = _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                issuesUserFields.Item("U_RelatedLine").Value = materialsTransferLines.LineNum;

                                issuesLines.WarehouseCode = morItemRow.U_WhsCode;

                                // Index of the batch entry on this issue line; bin allocations of
                                // a batch use it as their base line.
                                int issueSerialBatchBaseLine = 0;

                                if (isBatchOrSerial)
                                {
                                    var batchNumbers = issuesLines.BatchNumbers;
                                    var binAllocations = issuesLines.BinAllocations;
                                    switch (manageType)
                                    {
                                        case "B":
                                        case "BatchNumbers":
                                            {
                                                // The item's issue-priority setting; together with
                                                // bin activation and the row's bin code it chooses
                                                // between a batch queue and allocation driven by
                                                // bins.
                                                int itemPriBy = Database.QueryManager.ExecuteSimpleQuery<int>(Token, "OITM", "IssuePriBy", "ItemCode", morItemRow.U_ItemCode);
                                                List<BatchElem> availableBatchesKey = this.GetAvailableBatches(morItemRow.U_ItemCode, morItemRow.U_WhsCode, morItemRow.U_Revision);
                                                // Batch-queue path, taken when the priority setting
                                                // is 0, the warehouse has no bins, or the row names
                                                // a bin: batches covering issuesLines.Quantity are
                                                // taken in queue order, with bins attached only when
                                                // a bin code is set.
                                                if (itemPriBy == 0 || !useBins || !string.IsNullOrEmpty(morItemRow.U_BinCode))
                                                {
                                                    foreach (var batchElem in GetBatchesQueue(availableBatchesKey, issuesLines.Quantity, morItemRow.U_BinCode))
                                                    {
                                                        batchNumbers.BaseLineNumber = issuesLines.LineNum;
                                                        batchNumbers.BatchNumber = batchElem.Batch;
                                                        batchNumbers.Quantity = batchElem.BatchQty;

                                                        if (!string.IsNullOrEmpty(morItemRow.U_BinCode))
                                                        {
                                                            foreach (var binElem in batchElem.Bins)
                                                            {
                                                                binAllocations.SerialAndBatchNumbersBaseLine = issueSerialBatchBaseLine;
                                                                binAllocations.BinAbsEntry = binElem.BinAbsEntry;
                                                                binAllocations.Quantity = binElem.BinQty;
                                                                // Negative bin quantities are allowed on these
                                                                // allocations.
                                                                binAllocations.AllowNegativeQuantity = BoYesNoEnum.tYES;
                                                                binAllocations.Add();
                                                            }
                                                        }

                                                        batchNumbers.Add();
                                                        ++issueSerialBatchBaseLine;
                                                    }
                                                }
                                                else
                                                {
                                                    // Bin-driven path: BinTools.AllocateByBins fills the
                                                    // batch entries and bin allocations and advances
                                                    // issueSerialBatchBaseLine through the ref argument.
                                                    var binLocsForBatches = GetBins(availableBatchesKey);
                                                    BinTools.AllocateByBins(Token, binLocsForBatches, availableBatchesKey, batchNumbers, binAllocations, morItemRow.U_WhsCode, morItemRow.U_ItemCode, issuesLines.Quantity, ref issueSerialBatchBaseLine);
                                                }
                                                RemoveZeroBinAndBatches(availableBatchesKey);
                                                break;
                                            }
                                        case "S":
                                        case "SerialNumbers":
                                            {
                                                // Free serial numbers covering the issue quantity;
                                                // each one is added by its system serial number.
                                                var snAvailable = GetFreeSerias(morItemRow.U_ItemCode, morItemRow.U_WhsCode, issuesLines.Quantity);
                                                foreach (var sn in snAvailable)
                                                {
                                                    issuesLines.SerialNumbers.SystemSerialNumber = sn;
                                                    issuesLines.SerialNumbers.Add();
                                                }
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Non-batch item in a bin-managed warehouse with a bin code:
                                    // one allocation of the whole issue quantity to that bin,
                                    // whose entry is read from OBIN by bin code.
                                    if (useBins && !string.IsNullOrEmpty(morItemRow.U_BinCode))
                                    {
                                        if (issues.Lines.BinAllocations.Quantity > 0)
                                            issues.Lines.BinAllocations.Add();
                                        issues.Lines.BinAllocations.BinAbsEntry = Database.QueryManager.ExecuteSimpleQuery<int>(Token, "OBIN", "AbsEntry", "BinCode", morItemRow.U_BinCode);
                                        issues.Lines.BinAllocations.Quantity = (double)issueQty;
                                        issues.Lines.BinAllocations.AllowNegativeQuantity = BoYesNoEnum.tYES;
                                        issues.Lines.BinAllocations.Add();
                                    }
                                }
                                ((ManufacturingOrderItems)morItemRow).U_ActualQty += issuesLines.Quantity;

                                // When settlement of costs by type applies to this component, the
                                // current issue line number is stored with its accounts before
                                // Add() moves to the next line, so the stored number matches the
                                // posted line.
                                if (CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeDecision(mor.U_ItemCode, mor.U_Warehouse, morItemRow.U_ItemCode, morItemRow.U_WhsCode, Token))
                                {
                                    var tmp = new Tuple<int, string, string, string>(issuesLines.LineNum, CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetCostsByTypeAccount(mor.U_ItemCode, mor.U_Warehouse, morItemRow.U_ItemCode, morItemRow.U_WhsCode, Token), CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeAccount(mor.U_ItemCode, mor.U_Warehouse, morItemRow.U_ItemCode, morItemRow.U_WhsCode, Token), CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetWhsCodeByTypeAccount(mor.U_Warehouse, morItemRow.U_WhsCode, Token));
                                    finalMorsDocument.Add(tmp);
                                }
                                // Commits the issue line; the next component starts on a fresh
                                // line.
                                issuesLines.Add();
                            }
                            else // item is not managed in stock
                            {
                                ((ManufacturingOrderItems)morItemRow).U_ActualQty += (double)executeQty;
                                //Important for non stock item - create only JE
                                if (CheckNonStockItem(Token, morItemRow.U_ItemCode))
                                {
                                    // Journal line data for the non-stock component. Costing
                                    // multiplies the quantity by U_CostTotal (3 × 2.5 = 7.5);
                                    // Standard and LatestPrice multiply by the cost category 000
                                    // item cost; any other type leaves LineValue at its default.
                                    var NonStockJournalLine = new NonStockJournalLine();
                                    NonStockJournalLine.ItemCode = morItemRow.U_ItemCode;
                                    NonStockJournalLine.Quantity = (double)executeQty;
                                    NonStockJournalLine.MorDocEntry = mor.DocEntry;
                                    NonStockJournalLine.MorDocNum = mor.DocNum;
                                    NonStockJournalLine.LineNum = morItemRow.U_LineNum;

                                    switch (receiptReevaluationType)
                                    {
                                        case ReceiptEvaluationType.Costing:
                                            NonStockJournalLine.LineValue = roundingHelperManger.RoundToAmountDecimalPlaces(NonStockJournalLine.Quantity * morItemRow.U_CostTotal);
                                            break;

                                        case ReceiptEvaluationType.Standard:
                                        case ReceiptEvaluationType.LatestPrice:
                                            double itemCost = ItemUtils.GetItemCostForCostCategory000(Token, morItemRow.U_ItemCode, morItemRow.U_Revision, morItemRow.U_WhsCode);
                                            NonStockJournalLine.LineValue = roundingHelperManger.RoundToAmountDecimalPlaces(NonStockJournalLine.Quantity * itemCost);

                                            break;
                                    }

                                    string wipAccount = string.Empty;
                                    string expenseAccount = string.Empty;
                                    // WIP and expense accounts for the non-stock item; an empty
                                    // expense account stops the run with the item code in the
                                    // message.
                                    AccountPickerAdvanced.GetServiceAccts(Token, NonStockJournalLine.ItemCode, mor.U_ItemCode, mor.U_Warehouse, morItemRow.U_WhsCode, TaxDate, out wipAccount, out expenseAccount, morItemRow);

                                    if (string.IsNullOrEmpty(expenseAccount))
                                    {
                                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_NOEXPENSEAccount", new object[] { morItemRow.U_ItemCode }), "Receipt From Producton");
                                    }

                                    NonStockJournalLine.WIPP = wipAccount;
                                    NonStockJournalLine.ExP = expenseAccount;
                                    // Base fields point at the main receipt's temporary entry and
                                    // at the finished-goods line currently open.
                                    NonStockJournalLine.BaseType = materialsTransfer.DocObjectCodeEx;
                                    NonStockJournalLine.BaseEntry = _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                    NonStockJournalLine.BaseLine = materialsTransferLines.LineNum;

                                    NonStockJournalLine.CostingCode = morItemRow.U_OcrCode;
                                    NonStockJournalLine.CostingCode2 = morItemRow.U_OcrCode2;
                                    NonStockJournalLine.CostingCode3 = morItemRow.U_OcrCode3;
                                    NonStockJournalLine.CostingCode4 = morItemRow.U_OcrCode4;
                                    NonStockJournalLine.CostingCode5 = morItemRow.U_OcrCode5;
                                    NonStockJournalLine.Project = morItemRow.U_Project;
                                    NonStockJournalLine.WhsCode = morItemRow.U_WhsCode;
                                    NonStockJournalLine.ParentItemCode = mor.U_ItemCode;
                                    NonStockJournalLine.ParentWhsCode = mor.U_Warehouse;
                                    NonStockJournalLines.Add(NonStockJournalLine);
                                }
                                // Subcontracting
                                if ((mor.U_ProdType == ProductionType.External) && (enabled) && (morItemRow.U_SubRecepitItem == YesNoType.Yes))
                                {
                                    int docEntry = 0;
                                    int baseEntry = 0;
                                    int baseLine = 0;
                                    int baseType = 0;

                                    GetSubContractingBaseReferences(mor.DocEntry, morItemRow.U_LineNum, out baseEntry, out baseLine, out baseType);

                                    // Lines whose base type equals 1470000113 are not added to any
                                    // delivery.
                                    if (baseType != 1470000113)
                                    {
                                        SAPbobsCOM.Documents purchDelivery;
                                        // The subcontractor's existing delivery is reused. A new
                                        // one gets placeholder -10, -20 and so on by creation
                                        // order, and takes its series, vendor, date, supplier
                                        // reference and branch from the row that creates it.
                                        if (batchesTransfers.ContainsKey(mor.U_SubcontractorCode))
                                        {
                                            purchDelivery = batchesTransfers[mor.U_SubcontractorCode].Item1;
                                            docEntry = batchesTransfers[mor.U_SubcontractorCode].Item2;
                                        }
                                        else
                                        {
                                            purchDelivery = (SAPbobsCOM.Documents)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oPurchaseDeliveryNotes);
                                            docEntry = -10 * (batchesTransfers.Count + 1);
                                            batchesTransfers.Add(mor.U_SubcontractorCode, new Tuple<SAPbobsCOM.Documents, int>(purchDelivery, docEntry));
                                            purchDelivery.Series = series;
                                            purchDelivery.CardCode = mor.U_SubcontractorCode;
                                            purchDelivery.DocDate = TaxDate;
                                            if (!string.IsNullOrEmpty(finalgoodRow.U_SuppRef))
                                            {
                                                purchDelivery.NumAtCard = finalgoodRow.U_SuppRef;
                                            }
                                            if (branchCod > 0)
                                                purchDelivery.BPL_IDAssignedToInvoice = branchCod;
                                        }
                                        // A base type of 0 means no base document was found for
                                        // the order line, and the run stops with a translated
                                        // message.
                                        if (baseType == 0)
                                        {
                                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_Sub_ProcDocForExtNotCreated"), "Receipt");
                                        }
                                        // The delivery line copies the executed quantity and the
                                        // base references and links back to the pick receipt row
                                        // and the finished-goods line under construction.
                                        purchDelivery.Lines.ItemCode = morItemRow.U_ItemCode;
                                        purchDelivery.Lines.Quantity = (double)executeQty;
                                        purchDelivery.Lines.BaseType = baseType;
                                        purchDelivery.Lines.BaseEntry = baseEntry;
                                        purchDelivery.Lines.BaseLine = baseLine;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_PickEntry").Value = PickReceiptID;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_PickType").Value = _updateProdDocNum;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_BaseType").Value = "-1";
                                        purchDelivery.Lines.UserFields.Fields.Item("U_RelatedType").Value = materialsTransfer.DocObjectCodeEx;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_RelatedEntry").Value = _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                        purchDelivery.Lines.UserFields.Fields.Item("U_RelatedLine").Value = materialsTransferLines.LineNum;
                                        purchDelivery.Lines.Add();
                                    }
                                }
                            }
                        }

                        // Filled scrap rows of the order; their revision names are fetched once
                        // per distinct item and revision pair.
                        var scraps = mor.Scraps.Where(x => (x as ChildBeans).IsRowFilled());
                        var revisionNamesScraps = ItemUtils.GetRevisionNames(scraps.Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_Revision)).Distinct(), Token);
                        foreach (ManufacturingOrderScraps mor_scrap in scraps)
                        {
                            mor_scrap.U_Locked = YesNoType.Yes;

                            bool itemDynamicStock = CylaLia.Core.DI.Tools.ItemUtils.GetItemStockType(Token, mor_scrap.U_ItemCode);
                            double executeQty = 0.0d;

                            // Issue type "B" is proportional to output. Result 4, order quantity
                            // 10, order actual 5, picked 3, scrap actual 2: 4 / 10 * 8 - 2 = 1.2.
                            // Other types receive the full result the first time, then what
                            // remains below the result, otherwise 0.
                            if (mor_scrap.U_IssueType == "B")
                            {
                                var value = mor_scrap.U_Result / mor.U_Quantity * (mor.U_ActualQty + finalgoodRow.U_PickedQty) - mor_scrap.U_ActualQty;
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(value);
                            }
                            else if (mor_scrap.U_ActualQty == 0)
                            {
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(mor_scrap.U_Result);
                            }
                            else if (mor_scrap.U_ActualQty < mor_scrap.U_Result)
                            {
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(mor_scrap.U_Result - mor_scrap.U_ActualQty);
                            }

                            // Any nonzero quantity is posted, including a negative proportional
                            // one; non-stock scraps only raise the order's actual quantity.
                            if (executeQty != 0)
                            {
                                if (itemDynamicStock)
                                {
                                    entriesLines.ItemCode = mor_scrap.U_ItemCode;
                                    entriesLines.Quantity = executeQty;

                                    // Costing uses the scrap row's price; Standard and LatestPrice
                                    // use the cost category 000 item cost; any other type leaves
                                    // the unit price unset.
                                    switch (scrapReevaluationType)
                                    {
                                        case ReceiptEvaluationType.Costing:
                                            entriesLines.UnitPrice = mor_scrap.U_Price;
                                            break;

                                        case ReceiptEvaluationType.Standard:
                                        case ReceiptEvaluationType.LatestPrice:
                                            double itemCost = ItemUtils.GetItemCostForCostCategory000(Token, mor_scrap.U_ItemCode, mor_scrap.U_Revision, mor_scrap.U_WhsCode);
                                            entriesLines.UnitPrice = itemCost;
                                            break;
                                    }
                                    // Receipt account from AccountPickerAdvanced; an empty result
                                    // leaves the line's default account.
                                    var accountCode = AccountPickerAdvanced.GetReceiptAccount(mor.U_ItemCode, mor.U_Warehouse, mor_scrap.U_ItemCode, mor_scrap.U_WhsCode, TaxDate, Token, mor_scrap as IUDOChildBean);

                                    if (!string.IsNullOrEmpty(accountCode))
                                    {
                                        entriesLines.AccountCode = accountCode;
                                    }
                                    entriesLines.CostingCode = CopyFromRulesKey ? mor.U_OcrCode : mor_scrap.U_OcrCode;
                                    entriesLines.CostingCode2 = CopyFromRulesKey ? mor.U_OcrCode2 : mor_scrap.U_OcrCode2;
                                    entriesLines.CostingCode3 = CopyFromRulesKey ? mor.U_OcrCode3 : mor_scrap.U_OcrCode3;
                                    entriesLines.CostingCode4 = CopyFromRulesKey ? mor.U_OcrCode4 : mor_scrap.U_OcrCode4;
                                    entriesLines.CostingCode5 = CopyFromRulesKey ? mor.U_OcrCode5 : mor_scrap.U_OcrCode5;
                                    entriesLines.ProjectCode = CopyFromRulesKey ? finalgoodRow.U_Project : mor_scrap.U_Project;
                                    entriesLines.WarehouseCode = mor_scrap.U_WhsCode;

                                    // The scrap line is tagged "SC" with its order line and
                                    // related to the finished-goods line under construction.
                                    entriesUserFields.Item("U_Revision").Value = mor_scrap.U_Revision;
                                    entriesUserFields.Item("U_RevisionName").Value = ItemUtils.GetRevisionName(revisionNamesScraps, mor_scrap.U_ItemCode, mor_scrap.U_Revision);
                                    entriesUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                                    entriesUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                                    entriesUserFields.Item("U_ItemType").Value = "SC";
                                    entriesUserFields.Item("U_LineNum").Value = mor_scrap.U_LineNum;
                                    entriesUserFields.Item("U_PickEntry").Value = PickReceiptID;
                                    entriesUserFields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                                    entriesUserFields.Item("U_PickType").Value = _updateProdDocNum;
                                    entriesUserFields.Item("U_BaseType").Value = "-1";
                                    entriesUserFields.Item("U_RelatedType").Value = materialsTransfer.DocObjectCodeEx;
                                    entriesUserFields.Item("U_RelatedEntry").Value = _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                    entriesUserFields.Item("U_RelatedLine").Value = materialsTransferLines.LineNum;

                                    // Updated from the line quantity before Add(), so the order
                                    // matches what is posted.
                                    mor_scrap.U_ActualQty += entriesLines.Quantity;

                                    entriesLines.Add();
                                }
                                else
                                {
                                    mor_scrap.U_ActualQty += executeQty;
                                }
                            }
                        }

                        // Coproducts follow the same quantity rules as scraps and are tagged "CP";
                        // their price comes from coProductReevaluationType.
                        var mord = mor.Coproducts.Where(x => (x as ChildBeans).IsRowFilled());
                        //from coprods
                        var revisionNamesCoproducts = ItemUtils.GetRevisionNames(mord.Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_Revision)).Distinct(), Token);
                        foreach (ManufacturingOrderCoproducts rec in mord)
                        {
                            rec.U_Locked = YesNoType.Yes;
                            bool itemDynamicStock = CylaLia.Core.DI.Tools.ItemUtils.GetItemStockType(Token, rec.U_ItemCode);
                            double executeQty = 0.0d;

                            if (rec.U_IssueType == "B")
                            {
                                var value = rec.U_Result / mor.U_Quantity * (mor.U_ActualQty + finalgoodRow.U_PickedQty) - rec.U_ActualQty;
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(value);
                            }
                            else if (rec.U_ActualQty == 0)
                            {
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(rec.U_Result);
                            }
                            else if (rec.U_ActualQty < rec.U_Result)
                            {
                                executeQty = roundingHelperManger.RoundToQuantityDecimalPlaces(rec.U_Result - rec.U_ActualQty);
                            }

                            if (executeQty != 0)
                            {
                                if (itemDynamicStock)
                                {
                                    entriesLines.ItemCode = rec.U_ItemCode;
                                    entriesLines.Quantity = executeQty;

                                    var accountCode = AccountPickerAdvanced.GetReceiptAccount(mor.U_ItemCode, mor.U_Warehouse, rec.U_ItemCode, rec.U_WhsCode, TaxDate, Token, rec as IUDOChildBean);

                                    if (!string.IsNullOrEmpty(accountCode))
                                    {
                                        entriesLines.AccountCode = accountCode;
                                    }

                                    switch (coProductReevaluationType)
                                    {
                                        case ReceiptEvaluationType.Standard:
                                        case ReceiptEvaluationType.LatestPrice:
                                            double itemCost = ItemUtils.GetItemCostForCostCategory000(Token, rec.U_ItemCode, rec.U_Revision, rec.U_WhsCode);
                                            entriesLines.UnitPrice = itemCost;

                                            break;

                                        case ReceiptEvaluationType.Costing:
                                            entriesLines.UnitPrice = rec.U_Price;
                                            break;
                                    }

                                    entriesLines.CostingCode = CopyFromRulesKey ? mor.U_OcrCode : rec.U_OcrCode;
                                    entriesLines.CostingCode2 = CopyFromRulesKey ? mor.U_OcrCode2 : rec.U_OcrCode2;
                                    entriesLines.CostingCode3 = CopyFromRulesKey ? mor.U_OcrCode3 : rec.U_OcrCode3;
                                    entriesLines.CostingCode4 = CopyFromRulesKey ? mor.U_OcrCode4 : rec.U_OcrCode4;
                                    entriesLines.CostingCode5 = CopyFromRulesKey ? mor.U_OcrCode5 : rec.U_OcrCode5;
                                    entriesLines.ProjectCode = CopyFromRulesKey ? finalgoodRow.U_Project : rec.U_Project;
                                    entriesLines.WarehouseCode = rec.U_WhsCode;
                                    // The order coproduct's actual quantity is raised by the
                                    // posted quantity before the line is committed.
                                    rec.U_ActualQty += entriesLines.Quantity;

                                    entriesUserFields.Item("U_Revision").Value = rec.U_Revision;
                                    entriesUserFields.Item("U_RevisionName").Value = ItemUtils.GetRevisionName(revisionNamesCoproducts, rec.U_ItemCode, rec.U_Revision);

                                    entriesUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                                    entriesUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                                    entriesUserFields.Item("U_ItemType").Value = "CP";
                                    entriesUserFields.Item("U_LineNum").Value = rec.U_LineNum;
                                    entriesUserFields.Item("U_PickEntry").Value = PickReceiptID;
                                    entriesUserFields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                                    entriesUserFields.Item("U_PickType").Value = _updateProdDocNum;
                                    entriesUserFields.Item("U_BaseType").Value = "-1";
                                    entriesUserFields.Item("U_RelatedType").Value = materialsTransfer.DocObjectCodeEx;
                                    entriesUserFields.Item("U_RelatedEntry").Value = _documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                    entriesUserFields.Item("U_RelatedLine").Value = materialsTransferLines.LineNum;

                                    entriesLines.Add();
                                }
                                else
                                {
                                    rec.U_ActualQty += executeQty;
                                }
                            }
                        }
                        // Picked quantity moves into receipted quantity and U_PickedQty is reset
                        // without validation; the order's actual grows by this line, so the next
                        // row's proportional figures start from the new total.
                        finalgoodRow.U_ReceiptedQty += finalgoodRow.U_PickedQty;
                        finalgoodRow.FieldDictionary["U_PickedQty"].SetValueWithoutValidation(0);
                        ((ManufacturingOrder)mor).U_ActualQty += materialsTransferLines.Quantity;

                        // Commits the finished-goods line; LineNum now points at a fresh line for
                        // the next row.
                        materialsTransferLines.Add();
                    }
                }

                // Comma-separated order numbers used in the issue and scrap/coproduct receipt
                // comments.
                string morDocNums = string.Join(", ", reevaluationMorEntries);

                // Manual coproducts: CP required rows grouped by order entry, each matched to the
                // order's coproduct that has the same line number.
                var manualCoproducts = pickReceipt.RequiredItems.Where(IsCpRequiredItemReceivable).GroupBy(m => m.U_BaseEntry).Select(m => new { DocEntru = m.Key, Items = m });
                foreach (var fgDoc in manualCoproducts)
                {
                    var mor = GetMor(fgDoc.DocEntru);
                    foreach (PickReceiptRequiredItems finalgoodRow in fgDoc.Items)
                    {
                        var coproduct = mor.Coproducts.Where(x => x.U_LineNum == finalgoodRow.U_BaseLineNo);

                        // Exactly one coproduct with that line number and the same item is
                        // required; otherwise the row is left untouched and is not receipted.
                        if (coproduct.Count() == 1 && coproduct.First().U_ItemCode == finalgoodRow.U_ItemCode)
                        {
                            coproduct.First().U_ActualQty += finalgoodRow.U_PickedQty;

                            entriesLines.ItemCode = finalgoodRow.U_ItemCode;
                            entriesLines.Quantity = finalgoodRow.U_PickedQty;

                            switch (coProductReevaluationType)
                            {
                                case ReceiptEvaluationType.Standard:
                                case ReceiptEvaluationType.LatestPrice:
                                    // Standard or LatestPrice cost is also written back to the
                                    // row's price, while Costing posts the row's own price.
                                    double itemCost = ItemUtils.GetItemCostForCostCategory000(Token, finalgoodRow.U_ItemCode, finalgoodRow.U_RevisionCode, finalgoodRow.U_DstWhsCode);
                                    entriesLines.UnitPrice = itemCost;
                                    finalgoodRow.U_Price = itemCost;
                                    break;

                                case ReceiptEvaluationType.Costing:
                                    entriesLines.UnitPrice = finalgoodRow.U_Price;
                                    break;
                            }

                            entriesLines.WarehouseCode = finalgoodRow.U_DstWhsCode;
                            entriesLines.AccountCode = finalgoodRow.U_AccCode;
                            entriesLines.CostingCode = finalgoodRow.U_OcrCode;
                            entriesLines.CostingCode2 = finalgoodRow.U_OcrCode2;
                            entriesLines.CostingCode3 = finalgoodRow.U_OcrCode3;
                            entriesLines.CostingCode4 = finalgoodRow.U_OcrCode4;
                            entriesLines.CostingCode5 = finalgoodRow.U_OcrCode5;
                            entriesLines.ProjectCode = finalgoodRow.U_Project;

                            entriesUserFields.Item("U_Revision").Value = coproduct.First().U_Revision;
                            entriesUserFields.Item("U_RevisionName").Value = ItemUtils.GetRevisionName(coproduct.First().U_ItemCode, coproduct.First().U_Revision, Token);
                            entriesUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                            entriesUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                            entriesUserFields.Item("U_ItemType").Value = "CP";
                            entriesUserFields.Item("U_LineNum").Value = coproduct.First().U_LineNum;
                            entriesUserFields.Item("U_PickEntry").Value = PickReceiptID;
                            entriesUserFields.Item("U_PickLine").Value = finalgoodRow.U_LineNum;
                            entriesUserFields.Item("U_PickType").Value = _updateProdDocNum;
                            // Base fields point at the pick receipt row, and related type "-1"
                            // marks the line as not tied to the finished-goods receipt.
                            entriesUserFields.Item("U_BaseType").Value = "999000003";
                            entriesUserFields.Item("U_BaseEntry").Value = PickReceiptID;
                            entriesUserFields.Item("U_BaseLine").Value = finalgoodRow.U_LineNum;
                            entriesUserFields.Item("U_RelatedType").Value = "-1";
                            foreach (string udfName in reqItemsUDFNames)
                            {
                                try
                                {
                                    entriesUserFields.Item(udfName).Value = finalgoodRow.UDFItems.Item(udfName).Value;
                                }
                                catch { }
                            }

                            // Batch, serial and bin handling mirror the finished-goods branch, but
                            // fill entriesLines.
                            string manageType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, finalgoodRow.U_ItemCode);
                            int serialBatchBaseLine = 0;

                            switch (manageType)
                            {
                                case "B":
                                    var groupPickedItems = pickReceipt.PickedItems.Where(pickedRow => pickedRow.U_ItemCode == finalgoodRow.U_ItemCode && pickedRow.U_ReqItmLn == finalgoodRow.U_LineNum && pickedRow.U_Receipted != "Y"
                                                          ).GroupBy(pickedRow => pickedRow.U_BnDistNumber)
                                                           .Select(gr => new
                                                           {
                                                               DistNum = gr.Key,
                                                               Rows = gr,
                                                               Sum = gr.Sum(x => x.U_Quantity),
                                                               LineNums = gr.Select(x => x.U_LineNum).ToArray()
                                                           });

                                    var batchNumbers = entriesLines.BatchNumbers;
                                    var batchSerialUdf = batchNumbers.UserFields.Fields;
                                    foreach (var group in groupPickedItems)
                                    {
                                        var serial = group.Rows.First();
                                        batchNumbers.BatchNumber = group.DistNum;
                                        batchNumbers.Quantity = group.Sum;
                                        DateTime date;
                                        date = serial.U_BnInDate;
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) batchNumbers.AddmisionDate = date;
                                        date = serial.U_BnExpDate;
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) batchNumbers.ExpiryDate = date;
                                        date = serial.U_BnMnfDate;
                                        batchNumbers.ManufacturingDate = (date != DateTime.MinValue && date != DateTime.MaxValue) ? date : ConnectionHolder.GetCompanyDate(Token);
                                        batchNumbers.ManufacturerSerialNumber = serial.U_BnMnfSerial;
                                        batchNumbers.InternalSerialNumber = serial.U_BnLotNumber;
                                        batchNumbers.Location = serial.U_Location;
                                        batchNumbers.Notes = serial.U_BnNotes;

                                        batchSerialUdf.Item("U_MnfDocEntry").Value = mor.DocEntry;
                                        batchSerialUdf.Item("U_SupNumber").Value = serial.U_SupNumber;

                                        if (serial.U_BnConsDate != DateTime.MinValue && serial.U_BnConsDate != DateTime.MaxValue) batchSerialUdf.Item("U_ConsDate").Value = serial.U_BnConsDate;
                                        if (serial.U_BnInspDate != DateTime.MinValue && serial.U_BnInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_InDate").Value = serial.U_BnInspDate;
                                        if (serial.U_BnLInspDate != DateTime.MinValue && serial.U_BnLInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_LstInDate").Value = serial.U_BnLInspDate;
                                        if (serial.U_BnNInspDate != DateTime.MinValue && serial.U_BnNInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_NxtInDate").Value = serial.U_BnNInspDate;
                                        if (!string.IsNullOrEmpty(serial.U_Revision))
                                        {
                                            batchSerialUdf.Item("U_Revision").Value = serial.U_Revision;
                                            batchSerialUdf.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(serial.U_ItemCode, serial.U_Revision, Token);
                                        }
                                        if (serial.U_BnWConsDate != DateTime.MinValue && serial.U_BnWConsDate != DateTime.MaxValue) batchSerialUdf.Item("U_WCoDate").Value = serial.U_BnWConsDate;
                                        if (serial.U_BnWExpDate != DateTime.MinValue && serial.U_BnWExpDate != DateTime.MaxValue) batchSerialUdf.Item("U_WExDate").Value = serial.U_BnWExpDate;
                                        batchSerialUdf.Item("U_QCStatus").Value = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatusConverter.Convert(serial.U_BnQCStatus);
                                        batchSerialUdf.Item("U_Remarks").Value = serial.U_Remarks;
                                        if (serial.U_BestBefDate != DateTime.MinValue && serial.U_BestBefDate != DateTime.MaxValue) batchSerialUdf.Item("U_BestBefDate").Value = serial.U_BestBefDate;
                                        batchSerialUdf.Item("U_Origin").Value = serial.U_Origin;
                                        foreach (string udfName in serial.UDFItems.getUDFNames())
                                        {
                                            try
                                            {
                                                batchSerialUdf.Item(udfName).Value = serial.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        foreach (int id in group.LineNums)
                                        {
                                            foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedBinLocation.U_SnAndBnLine == id))
                                            {
                                                entriesLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                                entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                                entriesLines.BinAllocations.Quantity = binLocation.U_Quantity;
                                                entriesLines.BinAllocations.Add();
                                            }
                                        }
                                        batchNumbers.Add();
                                        ++serialBatchBaseLine;
                                    }
                                    break;

                                case "S":
                                    var pickedItems = pickReceipt.PickedItems.Where(x => x.U_ItemCode == finalgoodRow.U_ItemCode && x.U_ReqItmLn == finalgoodRow.U_LineNum && x.U_Receipted != "Y");
                                    // User field names are taken from the first picked row and
                                    // tried on every serial; with no picked rows the loop never
                                    // runs, so the null array is never iterated.
                                    var pickedItemsForBaseDoc = pickedItems.FirstOrDefault();
                                    string[] userfieldNamesFromBatchSerialForBaseDoc = null;
                                    if (pickedItemsForBaseDoc != null)
                                    {
                                        userfieldNamesFromBatchSerialForBaseDoc = pickedItemsForBaseDoc.UDFItems.getUDFNames();
                                    }
                                    var revisionNames = ItemUtils.GetRevisionNames(pickedItems.Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_Revision)).Distinct(), Token);
                                    foreach (var serial in pickedItems)
                                    {
                                        var batchNumbers_ = entriesLines.SerialNumbers;
                                        var userFields = batchNumbers_.UserFields.Fields;
                                        batchNumbers_.InternalSerialNumber = serial.U_SnDistNumber;
                                        batchNumbers_.BatchID = serial.U_SnLotNumber;
                                        batchNumbers_.ManufacturerSerialNumber = serial.U_SnMnfNumber;
                                        batchNumbers_.ExpiryDate = serial.U_BnExpDate;
                                        batchNumbers_.ManufactureDate = serial.U_BnMnfDate;
                                        batchNumbers_.ReceptionDate = (serial.U_BnInDate == DateTime.MinValue || serial.U_BnInDate == DateTime.MaxValue) ? ConnectionHolder.GetCompanyDate(Token) : serial.U_BnInDate;
                                        batchNumbers_.WarrantyStart = serial.U_BnWConsDate;
                                        batchNumbers_.WarrantyEnd = serial.U_BnWExpDate;
                                        batchNumbers_.Location = serial.U_Location;
                                        batchNumbers_.Notes = serial.U_BnNotes;
                                        userFields.Item("U_Revision").Value = serial.U_Revision;
                                        userFields.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(revisionNames, serial.U_ItemCode, serial.U_Revision);
                                        foreach (string udfName in userfieldNamesFromBatchSerialForBaseDoc)
                                        {
                                            try
                                            {
                                                userFields.Item(udfName).Value = serial.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        var binLocation = pickReceipt.BinAllocations.FirstOrDefault(bin => bin.U_SnAndBnLine == serial.U_LineNum);
                                        if (binLocation != null)
                                        {
                                            entriesLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                            entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                            entriesLines.BinAllocations.Quantity = 1;
                                            entriesLines.BinAllocations.Add();
                                        }

                                        ++serialBatchBaseLine;
                                        batchNumbers_.Add();
                                    }

                                    break;

                                default:
                                    var pickedItemsLineNums = pickReceipt.PickedItems.Where(x => x.U_ReqItmLn == finalgoodRow.U_LineNum && x.U_Receipted != "Y").Select(x => x.U_LineNum);
                                    foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedItemsLineNums.Contains(pickedBinLocation.U_SnAndBnLine)))
                                    {
                                        entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                        entriesLines.BinAllocations.Quantity = binLocation.U_Quantity;
                                        entriesLines.BinAllocations.Add();
                                    }
                                    break;
                            }

                            // Commits the coproduct line.
                            entriesLines.Add();

                            // Picked quantity moves into receipted quantity and the picked value
                            // is cleared.
                            finalgoodRow.U_ReceiptedQty += finalgoodRow.U_PickedQty;

                            finalgoodRow.FieldDictionary.SetValueWithoutHandling("U_PickedQty", (double)0);
                        }
                    }
                }

                // Manual scraps mirror manual coproducts, matched to order scrap rows by line
                // number and tagged "SC".
                var manualScraps = pickReceipt.RequiredItems.Where(IsScRequiredItemReceivable).GroupBy(m => m.U_BaseEntry).Select(m => new { DocEntru = m.Key, Items = m });
                foreach (var scrapDoc in manualScraps)
                {
                    var mor = GetMor(scrapDoc.DocEntru);
                    foreach (PickReceiptRequiredItems scrapRow in scrapDoc.Items)
                    {
                        var scrap = mor.Scraps.Where(x => x.U_LineNum == scrapRow.U_BaseLineNo);

                        // The row is receipted only when exactly one scrap has that line number
                        // and the same item.
                        if (scrap.Count() == 1 && scrap.First().U_ItemCode == scrapRow.U_ItemCode)
                        {
                            scrap.First().U_ActualQty += scrapRow.U_PickedQty;

                            entriesLines.ItemCode = scrapRow.U_ItemCode;
                            entriesLines.Quantity = scrapRow.U_PickedQty;

                            switch (scrapReevaluationType)
                            {
                                case ReceiptEvaluationType.Standard:
                                case ReceiptEvaluationType.LatestPrice:
                                    double itemCost = ItemUtils.GetItemCostForCostCategory000(Token, scrapRow.U_ItemCode, scrapRow.U_RevisionCode, scrapRow.U_DstWhsCode);
                                    entriesLines.UnitPrice = itemCost;
                                    scrapRow.U_Price = itemCost;
                                    break;

                                case ReceiptEvaluationType.Costing:
                                    entriesLines.UnitPrice = scrapRow.U_Price;
                                    break;
                            }

                            entriesLines.WarehouseCode = scrapRow.U_DstWhsCode;
                            entriesLines.AccountCode = scrapRow.U_AccCode;
                            entriesLines.CostingCode = scrapRow.U_OcrCode;
                            entriesLines.CostingCode2 = scrapRow.U_OcrCode2;
                            entriesLines.CostingCode3 = scrapRow.U_OcrCode3;
                            entriesLines.CostingCode4 = scrapRow.U_OcrCode4;
                            entriesLines.CostingCode5 = scrapRow.U_OcrCode5;
                            entriesLines.ProjectCode = scrapRow.U_Project;

                            entriesUserFields.Item("U_Revision").Value = scrap.First().U_Revision;
                            entriesUserFields.Item("U_RevisionName").Value = ItemUtils.GetRevisionName(scrap.First().U_ItemCode, scrap.First().U_Revision, Token);
                            entriesUserFields.Item("U_DocEntry").Value = mor.DocEntry.ToString();
                            entriesUserFields.Item("U_DocNum").Value = mor.DocNum.ToString();
                            entriesUserFields.Item("U_ItemType").Value = "SC";
                            entriesUserFields.Item("U_LineNum").Value = scrap.First().U_LineNum;
                            entriesUserFields.Item("U_PickEntry").Value = PickReceiptID;
                            entriesUserFields.Item("U_PickLine").Value = scrapRow.U_LineNum;
                            entriesUserFields.Item("U_PickType").Value = _updateProdDocNum;
                            entriesUserFields.Item("U_BaseType").Value = "999000003";
                            entriesUserFields.Item("U_BaseEntry").Value = PickReceiptID;
                            entriesUserFields.Item("U_BaseLine").Value = scrapRow.U_LineNum;
                            entriesUserFields.Item("U_RelatedType").Value = "-1";
                            foreach (string udfName in reqItemsUDFNames)
                            {
                                try
                                {
                                    entriesUserFields.Item(udfName).Value = scrapRow.UDFItems.Item(udfName).Value;
                                }
                                catch { }
                            }

                            string manageType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, scrapRow.U_ItemCode);
                            int serialBatchBaseLine = 0;

                            switch (manageType)
                            {
                                case "B":
                                    var groupPickedItems = pickReceipt.PickedItems.Where(pickedRow => pickedRow.U_ItemCode == scrapRow.U_ItemCode && pickedRow.U_ReqItmLn == scrapRow.U_LineNum && pickedRow.U_Receipted != "Y"
                                                          ).GroupBy(pickedRow => pickedRow.U_BnDistNumber)
                                                           .Select(gr => new
                                                           {
                                                               DistNum = gr.Key,
                                                               Rows = gr,
                                                               Sum = gr.Sum(x => x.U_Quantity),
                                                               LineNums = gr.Select(x => x.U_LineNum).ToArray()
                                                           });

                                    var batchNumbers = entriesLines.BatchNumbers;
                                    var batchSerialUdf = batchNumbers.UserFields.Fields;
                                    foreach (var group in groupPickedItems)
                                    {
                                        var serial = group.Rows.First();
                                        var batchRow = serial.First();
                                        batchNumbers.BatchNumber = group.DistNum;
                                        batchNumbers.Quantity = group.Sum;
                                        DateTime date;
                                        date = batchRow.U_BnInDate;
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) batchNumbers.AddmisionDate = date;
                                        date = batchRow.U_BnExpDate;
                                        if (date != DateTime.MinValue && date != DateTime.MaxValue) batchNumbers.ExpiryDate = date;
                                        date = batchRow.U_BnMnfDate;
                                        batchNumbers.ManufacturingDate = (date != DateTime.MinValue && date != DateTime.MaxValue) ? date : ConnectionHolder.GetCompanyDate(Token);
                                        batchNumbers.ManufacturerSerialNumber = batchRow.U_BnMnfSerial;
                                        batchNumbers.InternalSerialNumber = batchRow.U_BnLotNumber;
                                        batchNumbers.Location = batchRow.U_Location;
                                        batchNumbers.Notes = batchRow.U_BnNotes;

                                        batchSerialUdf.Item("U_SupNumber").Value = batchRow.U_SupNumber;
                                        batchSerialUdf.Item("U_MnfDocEntry").Value = mor.DocEntry;

                                        if (batchRow.U_BnConsDate != DateTime.MinValue && batchRow.U_BnConsDate != DateTime.MaxValue) batchSerialUdf.Item("U_ConsDate").Value = batchRow.U_BnConsDate;
                                        if (batchRow.U_BnInspDate != DateTime.MinValue && batchRow.U_BnInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_InDate").Value = batchRow.U_BnInspDate;
                                        if (batchRow.U_BnLInspDate != DateTime.MinValue && batchRow.U_BnLInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_LstInDate").Value = batchRow.U_BnLInspDate;
                                        if (batchRow.U_BnNInspDate != DateTime.MinValue && batchRow.U_BnNInspDate != DateTime.MaxValue) batchSerialUdf.Item("U_NxtInDate").Value = batchRow.U_BnNInspDate;
                                        if (!string.IsNullOrEmpty(serial.U_Revision))
                                        {
                                            batchSerialUdf.Item("U_Revision").Value = serial.U_Revision;
                                            batchSerialUdf.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(serial.U_ItemCode, serial.U_Revision, Token);
                                        }
                                        if (batchRow.U_BnWConsDate != DateTime.MinValue && batchRow.U_BnWConsDate != DateTime.MaxValue) batchSerialUdf.Item("U_WCoDate").Value = batchRow.U_BnWConsDate;
                                        if (batchRow.U_BnWExpDate != DateTime.MinValue && batchRow.U_BnWExpDate != DateTime.MaxValue) batchSerialUdf.Item("U_WExDate").Value = batchRow.U_BnWExpDate;
                                        batchSerialUdf.Item("U_QCStatus").Value = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatusConverter.Convert(batchRow.U_BnQCStatus);
                                        batchSerialUdf.Item("U_Remarks").Value = batchRow.U_Remarks;
                                        if (batchRow.U_BestBefDate != DateTime.MinValue && batchRow.U_BestBefDate != DateTime.MaxValue) batchSerialUdf.Item("U_BestBefDate").Value = batchRow.U_BestBefDate;
                                        batchSerialUdf.Item("U_Origin").Value = batchRow.U_Origin;
                                        foreach (string udfName in batchRow.UDFItems.getUDFNames())
                                        {
                                            try
                                            {
                                                batchSerialUdf.Item(udfName).Value = batchRow.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        foreach (int id in group.LineNums)
                                        {
                                            foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedBinLocation.U_SnAndBnLine == id))
                                            {
                                                entriesLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                                entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                                entriesLines.BinAllocations.Quantity = binLocation.U_Quantity;
                                                entriesLines.BinAllocations.Add();
                                            }
                                        }
                                        batchNumbers.Add();
                                        ++serialBatchBaseLine;
                                    }
                                    break;

                                case "S":
                                    var pickedItems = pickReceipt.PickedItems.Where(x => x.U_ItemCode == scrapRow.U_ItemCode && x.U_ReqItmLn == scrapRow.U_LineNum && x.U_Receipted != "Y");
                                    var pickedItemsForBaseDoc = pickedItems.FirstOrDefault();
                                    string[] userfieldNamesFromBatchSerialForBaseDoc = null;
                                    if (pickedItemsForBaseDoc != null)
                                    {
                                        userfieldNamesFromBatchSerialForBaseDoc = pickedItemsForBaseDoc.UDFItems.getUDFNames();
                                    }
                                    var serialNumbers = entriesLines.SerialNumbers;
                                    var revisionNames = ItemUtils.GetRevisionNames(pickedItems.Select(x => new Tuple<string, string>(x.U_ItemCode, x.U_Revision)).Distinct(), Token);
                                    foreach (var serial in pickedItems)
                                    {
                                        var userFields = serialNumbers.UserFields.Fields;
                                        serialNumbers.InternalSerialNumber = serial.U_SnDistNumber;
                                        serialNumbers.BatchID = serial.U_SnLotNumber;
                                        serialNumbers.ManufacturerSerialNumber = serial.U_SnMnfNumber;
                                        serialNumbers.ExpiryDate = serial.U_BnExpDate;
                                        serialNumbers.ManufactureDate = serial.U_BnMnfDate;
                                        serialNumbers.ReceptionDate = (serial.U_BnInDate == DateTime.MinValue || serial.U_BnInDate == DateTime.MaxValue) ? ConnectionHolder.GetCompanyDate(Token) : serial.U_BnInDate;
                                        serialNumbers.WarrantyStart = serial.U_BnWConsDate;
                                        serialNumbers.WarrantyEnd = serial.U_BnWExpDate;
                                        serialNumbers.Location = serial.U_Location;
                                        serialNumbers.Notes = serial.U_BnNotes;
                                        userFields.Item("U_Revision").Value = serial.U_Revision;
                                        userFields.Item("U_RevisionDesc").Value = ItemUtils.GetRevisionName(revisionNames, serial.U_ItemCode, serial.U_Revision);
                                        foreach (string udfName in userfieldNamesFromBatchSerialForBaseDoc)
                                        {
                                            try
                                            {
                                                userFields.Item(udfName).Value = serial.UDFItems.Item(udfName).Value;
                                            }
                                            catch { }
                                        }

                                        var binLocation = pickReceipt.BinAllocations.FirstOrDefault(bin => bin.U_SnAndBnLine == serial.U_LineNum);
                                        if (binLocation != null)
                                        {
                                            entriesLines.BinAllocations.SerialAndBatchNumbersBaseLine = serialBatchBaseLine;
                                            entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                            entriesLines.BinAllocations.Quantity = 1;
                                            entriesLines.BinAllocations.Add();
                                        }

                                        ++serialBatchBaseLine;
                                        serialNumbers.Add();
                                    }

                                    break;

                                default:
                                    var pickedItemsLineNums = pickReceipt.PickedItems.Where(x => x.U_ReqItmLn == scrapRow.U_LineNum && x.U_Receipted != "Y").Select(x => x.U_LineNum);
                                    foreach (IPickReceiptBinAllocations binLocation in pickReceipt.BinAllocations.Where(pickedBinLocation => pickedItemsLineNums.Contains(pickedBinLocation.U_SnAndBnLine)))
                                    {
                                        entriesLines.BinAllocations.BinAbsEntry = binLocation.U_BinAbsEntry;
                                        entriesLines.BinAllocations.Quantity = binLocation.U_Quantity;
                                        entriesLines.BinAllocations.Add();
                                    }
                                    break;
                            }

                            // Commits the scrap line.
                            entriesLines.Add();

                            scrapRow.U_ReceiptedQty += scrapRow.U_PickedQty;

                            scrapRow.FieldDictionary.SetValueWithoutHandling("U_PickedQty", 0);
                        }
                    }
                }
                //Create nonstock journals
                SAPbobsCOM.JournalEntries morJournal = null;
                // The non-stock journal is built only when lines exist, their values sum above
                // zero and continuous stock is in use; it is added later inside the transaction.
                if (NonStockJournalLines.Any() && NonStockJournalLines.Sum(x => x.LineValue) > 0 && this.UseContiniousStock())
                {
                    morJournal = CreateNonStockJournal(ref NonStockJournalLines);
                }

                // A transaction already open by the caller is reused; otherwise one is started
                // here and committed at the end.
                if (ConnectionHolder.InTransaction(Token))
                {
                    connectionInTransaction = true;
                }

                if (!connectionInTransaction)
                {
                    ConnectionHolder.StartTransaction(Token);
                }

                // Time Booking
                string morDocNum = morslist.Count == 1 ? morslist.First().Value.DocNum.ToString() : string.Empty;
                string materialTransferDocEntry = "0";
                string goodIssueDocEntry = "0";
                string goodReceiptDocEntry = "0";
                string journalEntryDocEntry = "0";
                int otrDocEntry = 0;

                var ioperationTimeRecording = operationTimeRecording.Lines;
                // The time recording is added only when it received lines, and its entry is
                // registered with the updater.
                if (ioperationTimeRecording.Count() > 0)
                {
                    (operationTimeRecording as OperationTimeRecording).Add(morslist.Values.ToList());
                    otrDocEntry = operationTimeRecording.GetLastObjectCode();
                    _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.TimeBooking,
                                                                 otrDocEntry);
                }

                // The issue is added only with at least one committed line; the Lines collection
                // always keeps one open line, so Count > 1 means one or more lines were added.
                if (issuesLines.Count > 1)
                {
                    var issueComments = issues.Comments;
                    issueComments = issueComments + " " + CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_GoodsReceipt_BackflushForGoodsReceiptBasedOnManufacturingOrders", new object[] { materialsTransfer.DocNum, morDocNums });

                    // Comments are cut to 254 characters after the translated text is appended.
                    if (issueComments.Length > 254)
                        issueComments = issueComments.Substring(0, 254);

                    issues.Reference2 = morDocNum;
                    issues.Comments = issueComments;

                    CylaLia.Core.Exceptions.Result inventoryRestrictionResult;
                    // Bin movements are checked before adding; a failed check aborts with the
                    // first message.
                    if (!inventoryRestrictionsManager.CheckRestrictions(issues.BinLocationTransfers(), out inventoryRestrictionResult))
                    {
                        throw new UDOException(inventoryRestrictionResult.Errors.FirstOrDefault().Message, "");
                    }

                    if (issues.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    else
                    {
                        // A new object type of "112" aborts with
                        // AprovalProceduresEnabledException, which the catch below rolls back.
                        if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "112")
                        {
                            throw new AprovalProceduresEnabledException("GoodsIssue");
                        }

                        // The issue entry is registered with the updater and stored in references
                        // under "59".
                        ConnectionHolder.GetCompany(Token).GetNewObjectCode(out goodIssueDocEntry);
                        _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsIssue,
                                                                     Int32.Parse(goodIssueDocEntry));
                        this.references.Add(new DocRef("59", Int64.Parse((goodIssueDocEntry))));
                        // A profit-and-loss journal entry is added only when
                        // CreateProfitAndLossJournalEntryFor reports one was created.
                        if (useProductionPriceList)
                        {
                            var isCreated = false;
                            var jorunalEntry = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token, TransactionType.GoodsIssue, Int32.Parse(goodIssueDocEntry), JurnalEntrySeries, TaxDate, DocDate, JurnalMemo, Int32.Parse(goodIssueDocEntry), out isCreated);
                            if (isCreated)
                            {
                                if (jorunalEntry.Add() != 0)
                                {
                                    throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                                }
                            }
                        }
                    }
                }

                // 0 when no issue was posted.
                int goodIssueEntry = Convert.ToInt32(goodIssueDocEntry);
                var transValues = GetTransValueFromOINM("60", goodIssueEntry, -1);
                IWhseJournal whseJournal = new WhseJournal(Token, "60", -1, goodIssueEntry);
                // For each stored issue line a pair debits the costs-by-type account and credits
                // the settlement account. The amount is the absolute transValues entry for that
                // line, with 1 used when it is 0: -150.5 gives 150.5, 0 gives 1.
                if (finalMorsDocument.Count > 0)
                {
                    var settlementJournal = (SAPbobsCOM.JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                    SAPbobsCOM.JournalEntries_Lines settlementLines = settlementJournal.Lines;
                    settlementJournal.Series = JurnalEntrySeries;
                    settlementJournal.TaxDate = TaxDate;
                    settlementJournal.DueDate = TaxDate;
                    settlementJournal.VatDate = DocDate;
                    settlementJournal.ReferenceDate = DocDate;
                    settlementJournal.UserFields.Fields.Item("U_TransType").Value = "60";
                    settlementJournal.UserFields.Fields.Item("U_BaseRef").Value = goodIssueEntry;
                    string settlementMemo = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_SettlementCostsByTypeJournalEntryMemo");
                    // The memo is cut to 50 characters.
                    settlementJournal.Memo = settlementMemo.Length > 50 ? settlementMemo.Substring(0, 50) : settlementMemo;
                    foreach (var settlement in finalMorsDocument)
                    {
                        // whseJournal is positioned on the stored issue line to copy its
                        // distribution rules.
                        whseJournal.Lines.SetCurrentLine(settlement.Item1);
                        // A missing account stops the run, naming the stored warehouse value.
                        if (string.IsNullOrEmpty(settlement.Item2) || string.IsNullOrEmpty(settlement.Item3))
                        {
                            throw new UDOException(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_SETTLEMENT_COST_NOT_CONFIGURED"), settlement.Item4), "Receipt from Prod");
                        }
                        double settlementValue = Math.Abs(transValues[settlement.Item1] == 0 ? 1 : transValues[settlement.Item1]);

                        settlementLines.AccountCode = settlement.Item2;
                        settlementLines.ContraAccount = settlement.Item3;
                        settlementLines.Debit = settlementValue;
                        settlementLines.CostingCode = whseJournal.Lines.OcrCode;
                        settlementLines.CostingCode2 = whseJournal.Lines.OcrCode2;
                        settlementLines.CostingCode3 = whseJournal.Lines.OcrCode3;
                        settlementLines.CostingCode4 = whseJournal.Lines.OcrCode4;
                        settlementLines.CostingCode5 = whseJournal.Lines.OcrCode5;
                        settlementLines.Credit = 0;
                        if (HasBranches)
                            settlementLines.BPLID = branchCod;
                        settlementLines.VatDate = DocDate;
                        settlementLines.Add();

                        settlementLines.AccountCode = settlement.Item3;
                        settlementLines.ContraAccount = settlement.Item2;
                        settlementLines.Debit = 0;
                        settlementLines.Credit = settlementValue;
                        settlementLines.CostingCode = whseJournal.Lines.OcrCode;
                        settlementLines.CostingCode2 = whseJournal.Lines.OcrCode2;
                        settlementLines.CostingCode3 = whseJournal.Lines.OcrCode3;
                        settlementLines.CostingCode4 = whseJournal.Lines.OcrCode4;
                        settlementLines.CostingCode5 = whseJournal.Lines.OcrCode5;
                        if (HasBranches)
                            settlementLines.BPLID = branchCod;
                        settlementLines.VatDate = DocDate;
                        settlementLines.Add();
                    }
                    if (settlementJournal.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    string settlementJournalDocEntry;
                    ConnectionHolder.GetCompany(Token).GetNewObjectCode(out settlementJournalDocEntry);
                    _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.JournalEntry, Int32.Parse(settlementJournalDocEntry));
                    this.references.Add(new DocRef("30", Int64.Parse(settlementJournalDocEntry)));
                }

                // The non-stock journal gets the run's series, dates, memo and the pick receipt
                // entry as base reference.
                if (morJournal != null)
                {
                    morJournal.Series = JurnalEntrySeries;
                    morJournal.TaxDate = TaxDate;
                    morJournal.DueDate = TaxDate;
                    morJournal.ReferenceDate = DocDate;
                    morJournal.Reference2 = morDocNum;
                    morJournal.UserFields.Fields.Item("U_TransType").Value = "NonStock";
                    morJournal.Memo = JurnalMemo;
                    morJournal.UserFields.Fields.Item("U_BaseRef").Value = pickReceipt.DocEntry;
                    morJournal.VatDate = DocDate;
                    if (morJournal.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    ConnectionHolder.GetCompany(Token).GetNewObjectCode(out journalEntryDocEntry);
                    _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.JournalEntry, Int32.Parse(journalEntryDocEntry));
                    this.references.Add(new DocRef("30", Int64.Parse(journalEntryDocEntry)));
                }

                // The scrap and coproduct receipt is added before the finished-goods receipt.
                if (entriesLines.Count > 1)
                {
                    entries.Reference2 = morDocNum;
                    var entryComments = entries.Comments;
                    entryComments = entryComments + " " + CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_GoodsReceipt_GoodsReceiptBasedOnManufacturingOrders", new object[] { morDocNums });

                    if (entryComments.Length > 254)
                        entryComments = entryComments.Substring(0, 254);

                    entries.Comments = entryComments;

                    CylaLia.Core.Exceptions.Result inventoryRestrictionResult;
                    if (!inventoryRestrictionsManager.CheckRestrictions(entries.BinLocationTransfers(), out inventoryRestrictionResult))
                    {
                        throw new UDOException(inventoryRestrictionResult.Errors.FirstOrDefault().Message, "");
                    }

                    if (entries.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    else
                    {
                        if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "112")
                        {
                            throw new AprovalProceduresEnabledException("GoodsReceipt");
                        }

                        ConnectionHolder.GetCompany(Token).GetNewObjectCode(out goodReceiptDocEntry);
                        _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsReceipt,
                                                                     Int32.Parse(goodReceiptDocEntry));
                        this.references.Add(new DocRef("60", Int64.Parse((goodReceiptDocEntry))));
                        // DocumentNumer takes this receipt's entry, overwritten when the
                        // finished-goods receipt is added.
                        DocumentNumer = Convert.ToInt32(goodReceiptDocEntry);
                        if (useProductionPriceList)
                        {
                            var isCreated = false;
                            var jorunalEntry = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token, TransactionType.GoodsReceipt, Convert.ToInt32(goodReceiptDocEntry), JurnalEntrySeries, TaxDate, DocDate, JurnalMemo, Convert.ToInt32(goodReceiptDocEntry), out isCreated);
                            if (isCreated)
                            {
                                if (jorunalEntry.Add() != 0)
                                {
                                    throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                                }
                            }
                        }
                    }
                }

                // 0 when no scrap or coproduct receipt was posted.
                int goodReceiptEntry = Convert.ToInt32(goodReceiptDocEntry);
                // The main receipt is posted after the issue and scrap receipt, so the lines
                // revalued from those posted values take their totals (items valued at standard
                // cost keep the standard price).
                if (this.UpdateProdReceiptPrices(goodIssueEntry, goodReceiptEntry))
                {
                    foreach (var structInfo in reevalInformation.Where(x => x.Update && x.EvalType != BoInventorySystem.bis_Standard))
                    {
                        // SetCurrentLine returns to the stored line; the receipt is still
                        // unposted, so its totals can be changed.
                        materialsTransferLines.SetCurrentLine(structInfo.ReceiptLineNum);
                        materialsTransferLines.LineTotal = structInfo.TotalLineValue;
                    }
                }

                // Stays 0 when there are no finished-goods lines, which also skips the QC jobs
                // after commit.
                mainDocEntry = 0;

                var lines = materialsTransferLines;
                // The finished-goods receipt is added only with at least one committed line.
                if (lines.Count > 1)
                {
                    materialsTransfer.Reference2 = morDocNum;

                    CylaLia.Core.Exceptions.Result inventoryRestrictionResult;
                    if (!inventoryRestrictionsManager.CheckRestrictions(materialsTransfer.BinLocationTransfers(), out inventoryRestrictionResult))
                    {
                        throw new UDOException(inventoryRestrictionResult.Errors.FirstOrDefault().Message, "");
                    }

                    if (materialsTransfer.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    else
                    {
                        if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "112")
                        {
                            throw new AprovalProceduresEnabledException("GoodsReceipt");
                        }
                        ConnectionHolder.GetCompany(Token).GetNewObjectCode(out materialTransferDocEntry);
                        // The real entry replaces the temporary one in MainDocument.DocEntryValue.
                        mainDocEntry = Convert.ToInt32(materialTransferDocEntry);
                        DocumentNumer = mainDocEntry;

                        _documentEntriesUpdater.MainDocument.DocEntryValue = mainDocEntry;

                        _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsReceipt,
                                                                     Int32.Parse((materialTransferDocEntry)));
                        this.references.Add(new DocRef("60", Int64.Parse((materialTransferDocEntry))));
                        if (useProductionPriceList)
                        {
                            var isCreated = false;
                            var jorunalEntry = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token, TransactionType.GoodsReceipt, mainDocEntry, JurnalEntrySeries, TaxDate, DocDate, JurnalMemo, mainDocEntry, out isCreated);
                            if (isCreated)
                            {
                                if (jorunalEntry.Add() != 0)
                                {
                                    throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                                }
                            }
                        }
                    }
                }

                // Picked rows are marked receipted for the production lines of this run (HR, CP,
                // SC and IT; the given lines when line references were passed).
                var reqItemsOnThisDocument = pickReceipt.RequiredItems.Where(IsEligibleForReceipt).Select(r => r.U_LineNum).Distinct();

                // All picked rows under eligible lines are marked "Y", so later runs skip them.
                var itemsToMarkAsDone = pickReceipt.PickedItems.Where(m => reqItemsOnThisDocument.Contains(m.U_ReqItmLn));

                foreach (var item in itemsToMarkAsDone)
                {
                    if (item.U_Receipted != "Y")
                    {
                        item.U_Receipted = "Y";
                    }
                }

                // Purchase deliveries are added after the main receipt; each COM object is
                // released after its add.
                foreach (var finalTuple in batchesTransfers.Values)
                {
                    string subcontractingGoodReceiptDocEntry = string.Empty;
                    if (finalTuple.Item1.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                    else
                    {
                        ConnectionHolder.GetCompany(Token).GetNewObjectCode(out subcontractingGoodReceiptDocEntry);
                        int newSubcontractingDocEntry = Int32.Parse(subcontractingGoodReceiptDocEntry);
                        _documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsReceiptPO,
                                                                     newSubcontractingDocEntry);
                    }
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(finalTuple.Item1);
                }

                // Orders in NotScheduled, Released or Scheduled become Started; other statuses
                // stay. Each order is updated with inventoryTransaction set.
                foreach (var iii in morslist.Values)
                {
                    (iii as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).inventoryTransaction = true;
                    if (iii.U_Status == CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.NotScheduled || iii.U_Status == CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.Released || iii.U_Status == CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.Scheduled)
                    {
                        iii.U_Status = CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus.Started;
                    }
                    (iii as CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder).inventoryTransaction = true;
                    iii.Update();
                }
                // The pick receipt closes only when no filled required line has received less
                // than planned.
                if (!pickReceipt.RequiredItems.Any(m => (m as PickReceiptRequiredItems).IsRowFilled() && m.U_ReceiptedQty < m.U_PlannedQty))
                {
                    pickReceipt.U_Status = PickStatus.Closed;
                }
                (pickReceipt as CylaLia.ProcessForce.API.Documents.PickReceipt.PickReceipt).InternalUpdate = true;
                // A new pick receipt is added; an existing one is updated.
                if ((pickReceipt as UDOBean).SupportedMethod == UDOBean.SupporteMethod.Add)
                {
                    if (pickReceipt.Add() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                }
                else
                {
                    if (pickReceipt.Update() != 0)
                    {
                        throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                    }
                }

                // References are updated after all documents are posted and before commit.
                _documentEntriesUpdater.UpdateDocumentReferences(Token);
                // Commits only a transaction this method started and that is still open.
                if (!connectionInTransaction)
                {
                    if (ConnectionHolder.InTransaction(Token))
                    {
                        ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                    }
                }

                // Jobs run after commit; QC jobs only when a finished-goods receipt exists.
                AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "AdditionalBatchDetailsCreatorEB", () => Generators.AdditionalBatchDetailsGenerator.RestoreBatchDetails(Token), true);
                if (mainDocEntry > 0)
                {
                    AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "QCTestDocumentsGeneratorJob", () => Generators.QCTestDocumentsGenerator.GenerateAutoQCTestDocuments(Token, "59", mainDocEntry), true);
                    AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "QCRefillBatchesAndSerialNumbersJob", () => Generators.QCTestDocumentsGenerator.RefillListOfMissingBatchesAndSerialNumbers(Token, mainDocEntry), true);
                }
            }
            catch (QuantityToLowForBackflushItemsException)
            {
                // Rollback happens for any open transaction, including one opened by the caller,
                // and the exception is rethrown as is.
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (AprovalProceduresEnabledException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (Exception e)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_RollBack);
                }
                // Other exceptions are wrapped in UDOException, keeping the message and the
                // original exception.
                throw new UDOException(e.Message, e);
            }

            return true;
        }
    }
}
