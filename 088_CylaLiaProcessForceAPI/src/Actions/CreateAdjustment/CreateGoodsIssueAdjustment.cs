/*
 * Builds one goods receipt (oInventoryGenEntry, flagged U_FromProduction) from the goods issue
 * rows of a manufacturing order that are read from the inherited RecordSet. Rows whose U_OperType
 * is "60" each become one receipt line, with quantity, value, warehouse, dimensions, serial or
 * batch numbers and bin allocations copied onto it. Rows whose source issue has a journal
 * transaction and for which settlement costs by type applies add negated line pairs to an
 * in-memory journal. After the receipt is added, that journal is copied into a separate release
 * journal entry. Finally the new receipt key is recorded in the shared reference collections, and
 * a profit and loss journal is posted when the company setting UseProdPL is "Y".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.JournalEntries;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.Accounting;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    class CreateGoodsIssueAdjustment : CreateAdjustment
    {
        /// <summary>
        /// Loaded in DoAction from the first row's DocEntry. It supplies header references, the
        /// parent item and warehouse passed to the account pickers, and the revision of "IT" item
        /// lines.
        /// </summary>
        private IManufacturingOrder udoManufacturingOrder;

        /// <summary>
        /// Bin stock per source document line, keyed by (operEntry, operLine). When a key is found,
        /// its list is used instead of a new bin query. Allocation lowers each BinElement.Quantity
        /// in place, so any later use of the same list sees only what is left.
        /// </summary>
        private Dictionary<BinElementsKey, List<BinElement>> binsForDocumentLines =
            new Dictionary<BinElementsKey, List<BinElement>>();

        public CreateGoodsIssueAdjustment()
        {
        }

        /// <summary>
        /// Returns true unless an exception is thrown. documentNumer receives a List&lt;int&gt;
        /// holding the DocEntry of the created receipt, or stays empty when no row has type "60".
        /// </summary>
        public override bool DoAction(out object documentNumer)
        {
            documentNumer = new List<int>();

            bool result = true;
            bool reversed = false;
            bool anyReversed = false;

            try
            {
                bool first = true;
                string message = string.Empty;
                string err = string.Empty;
                // Every row is treated as belonging to one manufacturing order, so only the first
                // row's DocEntry is read to load it.
                RecordSet.MoveFirst();
                int DocNum = Convert.ToInt32(RecordSet.Fields.Item("DocEntry").Value);
                udoManufacturingOrder = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                udoManufacturingOrder.GetByKey(DocNum.ToString());

                // U_Entry from the first row is used to find the settlement-costs-by-type journal
                // entry for type "60". That entry's transaction code, series and TransId go into
                // the reversal journal header.
                int uEntry = Convert.ToInt32(RecordSet.Fields.Item("U_Entry").Value);

                Dictionary<int, List<int>> adjustmentKeys = new Dictionary<int, List<int>>();
                adjustmentKeys.Clear();
                // Collects the reversal line pairs from all rows. It is never added itself; after
                // the receipt exists its lines are copied into releaseJournalEntry.
                IJournalEntries journalEntries = new JournalEntries();
                int settlementCostsByTypeJournalEntryTransId = GetSettlementCostsByTypeJournalEntryTransId("60", uEntry);
                SAPbobsCOM.JournalEntries settlementCostsByTypeJournalEntry =
                    CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(
                            SAPbobsCOM.BoObjectTypes.oJournalEntries) as SAPbobsCOM.JournalEntries;
                settlementCostsByTypeJournalEntry.GetByKey(settlementCostsByTypeJournalEntryTransId);

                bool brancheEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);

                SAPbobsCOM.Documents receiptFromProduction = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token)
                        .GetBusinessObject(
                            SAPbobsCOM.BoObjectTypes.oInventoryGenEntry) as SAPbobsCOM.Documents;

                // The configured series is used only when one is set up for document type "60";
                // otherwise the receipt keeps its default series.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("60"))
                {
                    receiptFromProduction.Series = seriesForReceiptFromProduction;
                }

                receiptFromProduction.UserFields.Fields.Item("U_FromProduction").Value = "Y";

                receiptFromProduction.DocDate = documentsDate;
                receiptFromProduction.TaxDate = TaxDate;
                receiptFromProduction.DocDueDate = documentsDate;
                receiptFromProduction.JournalMemo = JrnlMemo;
                receiptFromProduction.Comments = DocMemo;
                receiptFromProduction.PaymentGroupCode = -2;
                // Reference2 holds the manufacturing order DocNum; the release journal entry
                // repeats it in its own Reference2.
                receiptFromProduction.Reference2 = udoManufacturingOrder.DocNum.ToString();
                receiptFromProduction.PaymentGroupCode = -2;

                // Stays -1 when branches are disabled, and is still passed as the branch to
                // GetDefaultSeriesForDocument for the profit and loss journal.
                int branchCode = -1;
                if (brancheEnabled)
                {
                    branchCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, udoManufacturingOrder.DocEntry);
                    receiptFromProduction.BPL_IDAssignedToInvoice = branchCode;
                }

                bool useNegativeAmounts = ConnectionHolder.GetCompany(Token).GetCompanyService().GetAdminInfo().UseNegativeAmounts == SAPbobsCOM.BoYesNoEnum.tYES;

                // The company's perpetual-inventory flag decides below which column gives each
                // line's LineTotal.
                bool contInvnt = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt") == "Y";

                // Becomes true on the first type "60" row. Without it, a record set with no such
                // rows would try to add an empty receipt.
                bool docProcessed = false;
                while (!RecordSet.EoF)
                {
                    var itemType = RecordSet.Fields.Item("U_OperType").Value.ToString();
                    // Rows of any other operation type are skipped entirely; the cursor still
                    // advances at the end of the loop.
                    bool decision = itemType == "60";

                    if (decision)
                    {
                        string sdistNumber, distNumber;

                        docProcessed = true;
                        // reversed is reset per row, so after the loop it holds the value of the
                        // last type "60" row only. Whether the release entry is posted depends on
                        // any row having built reversal lines.
                        reversed = false;
                        message = "";
                        List<BinElement> binElements = new List<BinElement>();

                        int itemLine =
                            Convert.ToInt32(RecordSet.Fields.Item("U_ItemLine").Value);
                        string itemCode = RecordSet.Fields.Item("ItemCode").Value.ToString();

                        // quantity feeds the SAP double fields. qty is the decimal amount still to
                        // spread over bins: each allocation loop below lowers it, and it is shared
                        // by every serial or batch of this row.
                        double quantity = (double)RecordSet.Fields.Item("OutQty2").Value;
                        decimal qty = (decimal)quantity;
                        double lineTotal2Values =
                            (double)RecordSet.Fields.Item("TransValue2").Value;

                        var itemForWarehouse = RecordSet.Fields.Item("Warehouse").Value;
                        var isBinManaged = CylaLia.ProcessForce.API.Tools.ItemUtils.CkeckBinEbabledWarehouse(Token, itemForWarehouse);
                        int operLine = (int)RecordSet.Fields.Item("U_OperLine").Value;
                        int operEntry = (int)RecordSet.Fields.Item("U_OperEntry").Value;
                        var itemType2 = RecordSet.Fields.Item("U_ItemType").Value;

                        string ocrCode = (string)RecordSet.Fields.Item("OcrCode").Value;
                        string ocrCode2 = (string)RecordSet.Fields.Item("OcrCode2").Value;
                        string ocrCode3 = (string)RecordSet.Fields.Item("OcrCode3").Value;

                        string ocrCode4 = (string)RecordSet.Fields.Item("OcrCode4").Value;
                        string ocrCode5 = (string)RecordSet.Fields.Item("OcrCode5").Value;
                        string project = (string)RecordSet.Fields.Item("PrjCode").Value;
                        var transferAccount = (string)RecordSet.Fields.Item("CardCode").Value;
                        var wipAccount = (string)RecordSet.Fields.Item("InvntAct").Value;

                        sdistNumber = RecordSet.Fields.Item("SDistNumber").Value;
                        distNumber = RecordSet.Fields.Item("DistNumber").Value;

                        string mnfSerial = RecordSet.Fields.Item("MnfSerial").Value;
                        // A ManagedBy value of 0 gives an empty string, which makes the serial and
                        // batch branches fetch their numbers through bsNumbers. Any other value
                        // makes them use this row's own SDistNumber or DistNumber.
                        string itemCodePrimary = RecordSet.Fields.Item("ManagedBy").Value == 0 ? "" : "batchQueue";

                        // Because && short-circuits, the dictionary is only consulted for
                        // bin-managed warehouses. A failed TryGetValue sets binElements to null,
                        // which is why a new list is created at once.
                        if (isBinManaged && !binsForDocumentLines.TryGetValue(new BinElementsKey(operEntry, operLine), out binElements))
                        {
                            binElements = new List<BinElement>();
                            // Loads the bins of the source type "60" line. Quantities are stored
                            // as absolute values so they can be compared with the positive qty.
                            // The using block disposes the record set after the copy.
                            using (var binsForDocument = Query.PickAndPackQueries.GetBinLoactionForDocument(Token, 60,
                                operEntry, operLine))
                            {
                                for (int i = 0; i < binsForDocument.RecordCount; i++)
                                {
                                    binElements.Add(new BinElement
                                    {
                                        DistNumber = (string)binsForDocument.Fields.Item("DistNumber").Value,
                                        AbsEntry = (int)binsForDocument.Fields.Item("BinAbs").Value,
                                        Quantity = Math.Abs((decimal)binsForDocument.Fields.Item("Quantity").Value)
                                    });

                                    binsForDocument.MoveNext();
                                }
                            }
                        }

                        // Loads the source issue by operEntry. A non-zero TransNum means it
                        // produced a journal transaction, which is one of the two conditions for
                        // building reversal lines.
                        var tmpSapReceipt = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(
                            SAPbobsCOM.BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;
                        tmpSapReceipt.GetByKey(operEntry);
                        bool negativeTransaction = tmpSapReceipt.TransNum != 0;

                        // The non-short-circuit & evaluates GetSettlementCostsByTypeDecision even
                        // when TransNum is 0; reversed becomes true only when both are true.
                        if (negativeTransaction &
                            AccountPicker.GetSettlementCostsByTypeDecision(udoManufacturingOrder.U_ItemCode,
                                udoManufacturingOrder.U_Warehouse,
                                itemCode, itemForWarehouse, Token))
                        {
                            reversed = true;
                        }

                        var manageType = this.GetManageType(itemCode);

                        if (manageType == ManageType.BySerial)
                        {
                            if (string.IsNullOrEmpty(itemCodePrimary))
                            {
                                // Gets the serials of the source issue line up to quantity; each
                                // one becomes a serial entry with quantity 1.
                                var serials = bsNumbers.GetSerialCollection(Token, 60, operEntry, operLine, itemCode,
                                    quantity);
                                foreach (SerialNumber item in serials)
                                {
                                    receiptFromProduction.Lines.SerialNumbers.BatchID = item.BatchID;
                                    receiptFromProduction.Lines.SerialNumbers.ManufacturerSerialNumber = item.ManufacturerSerialNumber;
                                    receiptFromProduction.Lines.SerialNumbers.InternalSerialNumber = item.InternalSerialNumber;
                                    receiptFromProduction.Lines.SerialNumbers.Quantity = 1;

                                    // Bin allocation fills from the bins carrying this serial
                                    // until qty runs out. For example, with qty 5 and bins holding
                                    // 3 and 4, the first bin gives 3 (leaving 0, qty 2) and the
                                    // second gives 2 (leaving 2, qty 0). Once qty is 0, any
                                    // further matching bins get allocations of 0.
                                    foreach (BinElement binElement in binElements.Where(p => p.DistNumber == item.InternalSerialNumber))
                                    {
                                        decimal transferedQuantity = 0;
                                        if (qty > binElement.Quantity)
                                        {
                                            transferedQuantity = binElement.Quantity;
                                            binElement.Quantity = 0;
                                            qty -= transferedQuantity;
                                        }
                                        else
                                        {
                                            transferedQuantity = qty;
                                            binElement.Quantity -= transferedQuantity;
                                            qty = 0;
                                        }
                                        receiptFromProduction.Lines.BinAllocations.BinAbsEntry = binElement.AbsEntry;
                                        receiptFromProduction.Lines.BinAllocations.Quantity = (double)transferedQuantity;
                                        // Count - 1 is the serial entry currently being filled,
                                        // which is not yet closed with Add. This ties the
                                        // allocation to this serial.
                                        receiptFromProduction.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                            receiptFromProduction.Lines.SerialNumbers.Count - 1;
                                        receiptFromProduction.Lines.BinAllocations.Add();
                                    }

                                    // Closed only after its bin allocations, so the base-line
                                    // index used above pointed at this serial.
                                    receiptFromProduction.Lines.SerialNumbers.Add();
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(itemCodePrimary))
                                {
                                    // Uses the row's own serial values instead of a collection, so
                                    // the row yields exactly one serial entry.
                                    receiptFromProduction.Lines.SerialNumbers.InternalSerialNumber = sdistNumber;
                                    receiptFromProduction.Lines.SerialNumbers.ManufacturerSerialNumber = mnfSerial;
                                    receiptFromProduction.Lines.SerialNumbers.Quantity = 1;

                                    foreach (BinElement binElement in binElements.Where(p => p.DistNumber == sdistNumber))
                                    {
                                        decimal transferedQuantity = 0;
                                        if (qty > binElement.Quantity)
                                        {
                                            transferedQuantity = binElement.Quantity;
                                            binElement.Quantity = 0;
                                            qty -= transferedQuantity;
                                        }
                                        else
                                        {
                                            transferedQuantity = qty;
                                            binElement.Quantity -= transferedQuantity;
                                            qty = 0;
                                        }
                                        receiptFromProduction.Lines.BinAllocations.BinAbsEntry = binElement.AbsEntry;
                                        receiptFromProduction.Lines.BinAllocations.Quantity = (double)transferedQuantity;
                                        receiptFromProduction.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                            receiptFromProduction.Lines.SerialNumbers.Count - 1;
                                        receiptFromProduction.Lines.BinAllocations.Add();
                                    }

                                    receiptFromProduction.Lines.SerialNumbers.Add();
                                }
                            }
                        }

                        if (manageType == ManageType.ByBatch)
                        {
                            if (string.IsNullOrEmpty(itemCodePrimary))
                            {
                                // Gets the batches of the source issue line for this item and
                                // quantity.
                                var batches = bsNumbers.GetBatchCollection(Token, 60, operEntry, operLine, itemCode,
                                    quantity);
                                foreach (dynamic item in batches)
                                {
                                    // Batches with zero quantity are skipped, so they create
                                    // neither a batch entry nor bin allocations.
                                    if (item.Quantity != 0)
                                    {
                                        receiptFromProduction.Lines.BatchNumbers.BatchNumber = item.BatchNum;
                                        receiptFromProduction.Lines.BatchNumbers.Quantity = (double)item.Quantity;
                                        foreach (BinElement binElement in binElements.Where(p => p.DistNumber == item.BatchNum))
                                        {
                                            decimal transferedQuantity = 0;
                                            if (qty > binElement.Quantity)
                                            {
                                                transferedQuantity = binElement.Quantity;
                                                binElement.Quantity = 0;
                                                qty -= transferedQuantity;
                                            }
                                            else
                                            {
                                                transferedQuantity = qty;
                                                binElement.Quantity -= transferedQuantity;
                                                qty = 0;
                                            }

                                            receiptFromProduction.Lines.BinAllocations.BinAbsEntry = binElement.AbsEntry;
                                            receiptFromProduction.Lines.BinAllocations.Quantity = (double)transferedQuantity;
                                            // Links the allocation to the batch entry still being
                                            // filled; it is closed at the next Add.
                                            receiptFromProduction.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                                receiptFromProduction.Lines.BatchNumbers.Count - 1;
                                            receiptFromProduction.Lines.BinAllocations.Add();
                                        }

                                        receiptFromProduction.Lines.BatchNumbers.Add();
                                    }
                                }
                            }
                            else 
                            {
                                if (!string.IsNullOrEmpty(itemCodePrimary))
                                {
                                    // One batch entry with the row's DistNumber, carrying the
                                    // row's full quantity.
                                    receiptFromProduction.Lines.BatchNumbers.BatchNumber = distNumber;
                                    receiptFromProduction.Lines.BatchNumbers.Quantity = quantity;
                                    foreach (BinElement binElement in binElements.Where(p => p.DistNumber == distNumber))
                                    {
                                        decimal transferedQuantity = 0;
                                        if (qty > binElement.Quantity)
                                        {
                                            transferedQuantity = binElement.Quantity;
                                            binElement.Quantity = 0;
                                            qty -= transferedQuantity;
                                        }
                                        else
                                        {
                                            transferedQuantity = qty;
                                            binElement.Quantity -= transferedQuantity;
                                            qty = 0;
                                        }

                                        receiptFromProduction.Lines.BinAllocations.BinAbsEntry = binElement.AbsEntry;
                                        receiptFromProduction.Lines.BinAllocations.Quantity = (double)transferedQuantity;
                                        receiptFromProduction.Lines.BinAllocations.SerialAndBatchNumbersBaseLine =
                                            receiptFromProduction.Lines.BatchNumbers.Count - 1;
                                        receiptFromProduction.Lines.BinAllocations.Add();
                                    }

                                    receiptFromProduction.Lines.BatchNumbers.Add();
                                }
                            }
                        }

                        if (manageType == ManageType.None)
                        {
                            // Items without serial or batch management still match bins by the
                            // row's DistNumber, and their allocations carry no serial or batch
                            // base line.
                            foreach (BinElement binElement in binElements.Where(p => p.DistNumber == distNumber))
                            {
                                decimal transferedQuantity = 0;
                                if (qty > binElement.Quantity)
                                {
                                    transferedQuantity = binElement.Quantity;
                                    binElement.Quantity = 0;
                                    qty -= transferedQuantity;
                                }
                                else
                                {
                                    transferedQuantity = qty;
                                    binElement.Quantity -= transferedQuantity;
                                    qty = 0;
                                }
                                receiptFromProduction.Lines.BinAllocations.BinAbsEntry = binElement.AbsEntry;
                                receiptFromProduction.Lines.BinAllocations.Quantity = (double)transferedQuantity;

                                receiptFromProduction.Lines.BinAllocations.Add();
                            }
                        }

                        // Rows with operLine -1 set no line fields and call no Lines.Add. The
                        // serial, batch and bin entries they just added stay on the current
                        // receipt line, which the next type "60" row fills and closes.
                        if (operLine == -1)
                        {
                            RecordSet.MoveNext();
                            continue;
                        }

                        receiptFromProduction.Lines.ItemCode = Convert.ToString(itemCode);
                        receiptFromProduction.Lines.Quantity = Math.Abs(quantity);
                        // Without perpetual inventory the value comes from Issue_LineTotal;
                        // otherwise it is the absolute TransValue2. For example, a TransValue2 of
                        // -150 gives 150.
                        receiptFromProduction.Lines.LineTotal = !contInvnt
                            ? (double)RecordSet.Fields.Item("Issue_LineTotal").Value
                            : Math.Abs(lineTotal2Values);
                        receiptFromProduction.Lines.WarehouseCode = Convert.ToString(itemForWarehouse);
                        // Derived in decimal from the line's own total and quantity. For example,
                        // 150 / 4 gives 37.5. A zero quantity yields 0 instead of a division by
                        // zero.
                        receiptFromProduction.Lines.UnitPrice = receiptFromProduction.Lines.Quantity > 0
                                        ? (double)((decimal)receiptFromProduction.Lines.LineTotal / (decimal)receiptFromProduction.Lines.Quantity)
                                        : 0;
                        receiptFromProduction.Lines.ProjectCode = project;

                        receiptFromProduction.Lines.CostingCode = ocrCode;
                        receiptFromProduction.Lines.CostingCode2 = ocrCode2;
                        receiptFromProduction.Lines.CostingCode3 = ocrCode3;

                        receiptFromProduction.Lines.CostingCode4 = ocrCode4;
                        receiptFromProduction.Lines.CostingCode5 = ocrCode5;

                        // Links the receipt line back to the manufacturing order and to the source
                        // issue line (U_BaseType "60", U_BaseEntry operEntry, U_BaseLine
                        // operLine).
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_DocNum").Value = udoManufacturingOrder.DocNum.ToString();
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_DocEntry").Value = udoManufacturingOrder.DocEntry.ToString();
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_ItemType").Value = RecordSet.Fields.Item("U_ItemType").Value;
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_LineNum").Value = RecordSet.Fields.Item("U_ItemLine").Value;

                        receiptFromProduction.Lines.UserFields.Fields.Item("U_BaseType").Value = itemType;
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_BaseEntry").Value = operEntry;
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_BaseLine").Value = operLine;

                        string revision = string.Empty;
                        // Only "IT" rows get a revision, taken from the order item whose U_LineNum
                        // equals the row's U_ItemLine. Other types, or no match, leave it empty.
                        switch (itemType2)
                        {
                            case "IT":
                                var item = udoManufacturingOrder.Items.FirstOrDefault(p => p.U_LineNum == itemLine);
                                if (item != null)
                                {
                                    revision = item.U_Revision;
                                }
                                break;
                        }
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_Revision").Value = revision;
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_RevisionName").Value =
                            CylaLia.ProcessForce.API.Tools.ItemUtils.GetRevisionName(itemCode, revision, Token);

                        // Defaults to "-1". With backflush it instead points at the main
                        // document's temporary entry and final-good line held by
                        // documentEntriesUpdater.
                        receiptFromProduction.Lines.UserFields.Fields.Item("U_RelatedType").Value = "-1";
                        if (backflush)
                        {
                            receiptFromProduction.Lines.UserFields.Fields.Item("U_RelatedType").Value = itemType;
                            receiptFromProduction.Lines.UserFields.Fields.Item("U_RelatedEntry").Value =
                                documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                            receiptFromProduction.Lines.UserFields.Fields.Item("U_RelatedLine").Value =
                                documentEntriesUpdater.MainDocument.FinalGoodTemporaryLineNumberValue;
                        }
                        if (!string.IsNullOrEmpty(project)) receiptFromProduction.Lines.ProjectCode = project;
                        if (!string.IsNullOrEmpty(ocrCode)) receiptFromProduction.Lines.CostingCode = ocrCode;
                        if (!string.IsNullOrEmpty(ocrCode2)) receiptFromProduction.Lines.CostingCode2 = ocrCode2;
                        if (!string.IsNullOrEmpty(ocrCode3)) receiptFromProduction.Lines.CostingCode3 = ocrCode3;
                        if (!string.IsNullOrEmpty(ocrCode4)) receiptFromProduction.Lines.CostingCode4 = ocrCode4;
                        if (!string.IsNullOrEmpty(ocrCode5)) receiptFromProduction.Lines.CostingCode5 = ocrCode5;
                        // The issue account chosen from the parent item/warehouse and this line's
                        // item/warehouse becomes the line's AccountCode below.
                        string res =
                            AccountPickerAdvanced.GetIssueAccount(
                                udoManufacturingOrder.U_ItemCode, udoManufacturingOrder.U_Warehouse, itemCode, itemForWarehouse, Token, TaxDate, null);
                        AccountPicker.GetMaterialCostsTechnicalAccount(udoManufacturingOrder.U_ItemCode, udoManufacturingOrder.U_Warehouse, itemCode,
                                itemForWarehouse, Token);
                        GetAccountFromBaseDocument("60", operEntry, operLine);
                        receiptFromProduction.Lines.AccountCode = res;
                        adjustmentKeys.Add(receiptFromProduction.Lines.Count - 1, new List<int>());
                        // Reversal lines are built only when the source issue had a transaction
                        // and the settlement decision holds for this line's item and warehouse.
                        // anyReversed keeps that fact for the whole document.
                        if (reversed &&
                            AccountPicker.GetSettlementCostsByTypeDecision(udoManufacturingOrder.U_ItemCode,
                                udoManufacturingOrder.U_Warehouse,
                                receiptFromProduction.Lines.ItemCode,
                                receiptFromProduction.Lines.WarehouseCode,
                                Token))
                        {
                            anyReversed = true;
                            // These header values are overwritten on every reversing row, so the
                            // last one wins. Of them, only Series is copied into the release
                            // journal entry.
                            journalEntries.Memo = "Reversal (" + settlementCostsByTypeJournalEntry.TransactionCode + ")";
                            journalEntries.Series = settlementCostsByTypeJournalEntry.Series;
                            journalEntries.U_TransType = "60";
                            journalEntries.U_BaseRef = operEntry;
                            journalEntries.U_BaseJERef = settlementCostsByTypeJournalEntryTransId;
                            string costsByTypeAccount =
                                AccountPicker.GetCostsByTypeAccount(udoManufacturingOrder.U_ItemCode,
                                    udoManufacturingOrder.U_Warehouse,
                                    receiptFromProduction.Lines.ItemCode, receiptFromProduction.Lines.WarehouseCode, Token);
                            string settlementCostsByTypeAccount =
                                AccountPicker.GetSettlementCostsByTypeAccount(udoManufacturingOrder.U_ItemCode,
                                    udoManufacturingOrder.U_Warehouse,
                                    receiptFromProduction.Lines.ItemCode,
                                    receiptFromProduction.Lines.WarehouseCode,
                                    Token);

                            if (brancheEnabled)
                                journalEntries.Lines.BPLID = branchCode;
                            journalEntries.Lines.Add();
                            journalEntries.Lines.SetCurrentLine(journalEntries.Lines.Count - 1);
                            journalEntries.Lines.AccountCode = costsByTypeAccount;
                            journalEntries.Lines.ContraAccount = settlementCostsByTypeAccount;
                            // Each reversing row adds a balanced pair using the negated line
                            // total. For example, a LineTotal of 200 gives a debit of -200 on the
                            // costs-by-type account and a credit of -200 on the settlement
                            // account.
                            journalEntries.Lines.Debit = -1 * receiptFromProduction.Lines.LineTotal;
                            journalEntries.Lines.Credit = 0;
                            if (brancheEnabled) journalEntries.Lines.BPLID = branchCode;

                            journalEntries.Lines.Add();
                            journalEntries.Lines.SetCurrentLine(journalEntries.Lines.Count - 1);
                            journalEntries.Lines.AccountCode = settlementCostsByTypeAccount;
                            journalEntries.Lines.ContraAccount = costsByTypeAccount;
                            journalEntries.Lines.Debit = 0;
                            journalEntries.Lines.Credit = -1 * receiptFromProduction.Lines.LineTotal;
                            if (brancheEnabled) journalEntries.Lines.BPLID = branchCode;

                        }

                        // Closes the line; the next type "60" row writes into the new empty line.
                        receiptFromProduction.Lines.Add();
                    }

                    RecordSet.MoveNext();
                }

                // The receipt is added only when at least one type "60" row was processed.
                if (first & docProcessed)
                {
                    int rc = receiptFromProduction.Add();
                    // The error text is read right after Add, before any other call can replace
                    // it. On failure the exception adds a hint to check the order warehouse's bin
                    // settings.
                    message = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    if (rc != 0)
                        throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DocAdj_CantAddInventoryGenEntry") + " - " + message + " " + string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_PleaseCheckWhsBinSett", this.udoManufacturingOrder.U_Warehouse)));

                    // GetNewObjectKey returns the key of the last added object, so it must be read
                    // before the next Add on this company.
                    int receiptDocEntry =
                        int.Parse(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                    (documentNumer as List<int>).Add(receiptDocEntry);
                    // documentNumbers is keyed by a running count. For example, if it already
                    // holds 2 entries, this receipt is stored under 3.
                    Dictionary<int, string> d = new Dictionary<int, string>();
                    d.Add(receiptDocEntry, "60");
                    references.Add(new DocRef("60", receiptDocEntry));
                    documentNumbers.Add(documentNumbers.Count + 1, d);
                    documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsReceipt, receiptDocEntry);

                    //Korekta
                    receiptFromProduction.GetByKey(receiptDocEntry);
                    // The reload above fills server-set values (DocNum, DocDueDate, VatDate,
                    // TransNum) that the release entry copies below.
                    if (anyReversed && journalEntries.Lines.Count > 0)
                    {
                        var releaseJournalEntry =
                            CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(
                                    SAPbobsCOM.BoObjectTypes.oJournalEntries) as
                                SAPbobsCOM.JournalEntries;
                        releaseJournalEntry.ReferenceDate = receiptFromProduction.DocDueDate;
                        releaseJournalEntry.DueDate = receiptFromProduction.DocDueDate;
                        releaseJournalEntry.TaxDate = receiptFromProduction.TaxDate;
                        releaseJournalEntry.VatDate = receiptFromProduction.VatDate;
                        releaseJournalEntry.Series = journalEntries.Series;
                        releaseJournalEntry.UserFields.Fields.Item("U_TransType").Value = "59";
                        releaseJournalEntry.UserFields.Fields.Item("U_BaseRef").Value = receiptDocEntry;
                        // Points the release entry at the receipt's own journal transaction.
                        releaseJournalEntry.UserFields.Fields.Item("U_BaseJERef").Value = receiptFromProduction.TransNum.ToString();
                        releaseJournalEntry.Reference = receiptFromProduction.DocNum.ToString();
                        releaseJournalEntry.Reference2 = udoManufacturingOrder.DocNum.ToString();
                        // A journal entry's Lines can already contain one empty line. Index 0 adds
                        // a line only when Count is 0 and otherwise writes into that line. Each
                        // later index always adds, so the release entry ends with one line per
                        // source line.
                        for (int Index = 0; Index <= (journalEntries.Lines.Count - 1); Index++)
                        {
                            if (releaseJournalEntry.Lines.Count == 0 & Index == 0)
                            {
                                releaseJournalEntry.Lines.Add();
                            }
                            else if (Index >= 1)
                            {
                                releaseJournalEntry.Lines.Add();
                            }

                            releaseJournalEntry.Lines.SetCurrentLine(releaseJournalEntry.Lines.Count - 1);
                            // Selects the matching source line so each account and amount below is
                            // read from it.
                            journalEntries.Lines.SetCurrentLine(Index);
                            releaseJournalEntry.Lines.AccountCode = journalEntries.Lines.AccountCode;
                            releaseJournalEntry.Lines.ContraAccount = journalEntries.Lines.ContraAccount;
                            releaseJournalEntry.Lines.Credit = journalEntries.Lines.Credit;
                            releaseJournalEntry.Lines.Debit = journalEntries.Lines.Debit;
                            // U_BaseType holds the journal entry object type; U_BaseEntry and
                            // U_BaseLine hold the source journal's number and line id.
                            releaseJournalEntry.Lines.UserFields.Fields.Item("U_BaseType").Value =
                                SAPbobsCOM.BoObjectTypes.oJournalEntries;
                            releaseJournalEntry.Lines.UserFields.Fields.Item("U_BaseEntry").Value =
                                journalEntries.JdtNum;
                            releaseJournalEntry.Lines.UserFields.Fields.Item("U_BaseLine").Value =
                                journalEntries.Lines.Line_ID;
                            releaseJournalEntry.Lines.UserFields.Fields.Item("U_RelatedType").Value = "-1";

                            if (brancheEnabled)
                                releaseJournalEntry.Lines.BPLID = journalEntries.Lines.BPLID;
                            // Costing codes are copied only for accounts starting with "4" but not
                            // "49". For example, "4100" receives them and "4910" does not.
                            if (releaseJournalEntry.Lines.AccountCode.StartsWith("4") && !releaseJournalEntry.Lines.AccountCode.StartsWith("49"))
                            {
                                releaseJournalEntry.Lines.CostingCode = journalEntries.Lines.CostingCode;
                                releaseJournalEntry.Lines.CostingCode2 = journalEntries.Lines.CostingCode2;
                                releaseJournalEntry.Lines.CostingCode3 = journalEntries.Lines.CostingCode3;
                                releaseJournalEntry.Lines.CostingCode4 = journalEntries.Lines.CostingCode4;
                                releaseJournalEntry.Lines.CostingCode5 = journalEntries.Lines.CostingCode5;
                            }


                        }

                        // On failure the company's last error text is added to the translated
                        // message.
                        if (releaseJournalEntry.Add() != 0)
                        {
                            message = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                            throw new Exception($"{Translation.GetTranslatedMessage("CT_PF_DocAdj_CantAddJournalEntry")} - {message}");
                        }
                        long releaseJournalEntryId =
                            long.Parse(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetNewObjectKey());

                        // The release entry is recorded under type "30", the same type code used
                        // to look up the profit and loss journal series.
                        references.Add(new DocRef("30", releaseJournalEntryId));
                        Marshal.ReleaseComObject(releaseJournalEntry);
                    }
                    // The UseProdPL setting is compared case-insensitively, so "y" also enables
                    // the profit and loss journal.
                    if (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        bool createProfitAndLossJournal = false;
                        int profitAndLossJournalSeriesId = 0;
                        // The out write happens during the call and the assignment of the return
                        // value happens after it, so the variable ends up holding the returned
                        // value.
                        profitAndLossJournalSeriesId = DocumentsHelper.GetDefaultSeriesForDocument(Token, "30", branchCode, out profitAndLossJournalSeriesId);
                        // The out flag decides whether the returned journal is added; a failed Add
                        // throws UDOException with the company's last error text.
                        SAPbobsCOM.JournalEntries profitAndLossJournal = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token, TransactionType.GoodsReceipt, receiptDocEntry, profitAndLossJournalSeriesId, TaxDate, receiptFromProduction.DocDate, JrnlMemo, receiptDocEntry, out createProfitAndLossJournal);
                        if (createProfitAndLossJournal)
                        {
                            if (profitAndLossJournal.Add() != 0)
                                throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                        }
                    }
                }

                // Released only on the success path; an exception thrown earlier skips this line.
                Marshal.ReleaseComObject(receiptFromProduction);
            }
            catch (COMException comException)
            {
                // COM errors are rethrown unchanged, keeping their type and stack trace.
                throw;
            }
            catch (Exception ex)
            {
                // Other errors are rewrapped with the same message and the original as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }

            // Reached only when nothing was thrown, so callers see true or an exception.
            return result;
        }

    }
}
