/*
 * Reverses a production goods receipt by building one goods issue (oInventoryGenExit) from the
 * RecordSet rows whose operation type is "59", together with journal entries for variance,
 * settlement-cost and service-item amounts. DoAction walks the rows once. It fills the issue's
 * lines, collects variance line pairs in a DI journal entry, and collects settlement-cost line
 * pairs in the JDT helper, with countShiftAccount mapping each issue line to its JDT rows. The
 * dependent entries can only be finished after the issue is added, because their missing accounts
 * and amounts come from the warehouse journal of the new issue. Created documents are registered
 * in references, documentNumbers and documentEntriesUpdater, and failures are thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{

    /// <summary>
    /// Adjustment action that reads inherited state it never assigns here: RecordSet with the rows
    /// of one manufacturing order, document and tax dates, memos, series, the backflush flag and
    /// the shared reference collections. It writes back into references, documentNumbers,
    /// timeBookingAdjustment and NonStockItemAdjustmentReferences, so callers see the created
    /// documents through those members as well as through DoAction's out value.
    /// </summary>
    internal class CreateGoodsReceiptAdjustment : CreateAdjustment
    {
        /// <summary>
        /// The manufacturing order loaded from the DocEntry of the first RecordSet row. Its DocNum,
        /// DocEntry, item code, warehouse and revisions, plus its co-product and scrap lines, feed
        /// the references, user fields and account decisions of every document built in DoAction.
        /// </summary>
        private IManufacturingOrder udoManufacturingOrder;

        public CreateGoodsReceiptAdjustment()
        {
        }

        /// <summary>
        /// Returns true or throws; retVal is never set to false. The out value is a List&lt;int&gt;
        /// that receives the goods issue key once the issue is added, and it stays empty when no
        /// issue is added.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log]
        public override bool DoAction(out object documentNumer)
        {
            documentNumer = new List<int>();
            bool retVal = true;
            try
            {
                // changeJournalEntry turns true once any line qualifies for settlement costs by
                // type, which enables the second journal entry. createAdjustment gates adding the
                // issue and every document that needs its key.
                var changeJournalEntry = false;
                var createAdjustment = true;
                double jdtValue = 0;
                string accountJdt = string.Empty;
                string contraAccountJdt = string.Empty;
                // The production accounting type is used only to pick which item's G/L method is
                // named in the account-check error texts, either the order's item or the row's
                // item.
                var accoutingType = AccountPicker.GetproductionTransactionType(Token);
                // The order's DocEntry is taken from the first row only, and the row loop below
                // starts again from that same row, since MoveFirst leaves the cursor there.
                RecordSet.MoveFirst();
                int docEntry = Convert.ToInt32(RecordSet.Fields.Item("DocEntry").Value);
                udoManufacturingOrder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                udoManufacturingOrder.GetByKey(docEntry.ToString());
                // MorBranchCode stays -1 when branches are disabled. That value still reaches the
                // series lookup and the service entry, and the service entry skips BPLID when it
                // sees -1.
                var branchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
                var MorBranchCode = -1;

                if (branchEnabled)
                {
                    MorBranchCode = ItemUtils.GetMorBranchCode(Token, docEntry);
                }

                // U_Entry of the first row identifies the receipt whose service-item postings
                // CreateServiceJournalEntryAdjustment looks up and reverses.
                int receiptEntry = Convert.ToInt32(RecordSet.Fields.Item("U_Entry").Value);
                // Maps the index of each issue line to the JDT line indices of its settlement-cost
                // pair. Each "59" row adds its own key exactly once, so a repeated index would
                // make Dictionary.Add throw.
                Dictionary<int, List<int>> countShiftAccount = new Dictionary<int, List<int>>();
                countShiftAccount.Clear();


                // Settlement-cost pairs are gathered here without amounts. They are copied into
                // journalEntryJERef later, when the values from the warehouse journal are known.
                HelpStructures.JournalEntries.IJournalEntries JDT = new HelpStructures.JournalEntries.JournalEntries();

                SAPbobsCOM.Documents goodsAdjustmentDocument =
                    ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oInventoryGenExit) as SAPbobsCOM.Documents;

                // A numbering series is assigned only when seriesForDocuments holds an entry under
                // "59". Otherwise the DI API's default series applies.
                if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("59"))
                {
                    goodsAdjustmentDocument.Series = seriesForIssueForProduction;
                }

                goodsAdjustmentDocument.UserFields.Fields.Item("U_FromProduction").Value = "Y";
                goodsAdjustmentDocument.DocDate = documentsDate;
                goodsAdjustmentDocument.TaxDate = TaxDate;
                goodsAdjustmentDocument.DocDueDate = documentsDate;
                goodsAdjustmentDocument.JournalMemo = JrnlMemo;
                goodsAdjustmentDocument.Comments = DocMemo;
                goodsAdjustmentDocument.Reference2 = udoManufacturingOrder.DocNum.ToString();
                if (branchEnabled)
                {
                    goodsAdjustmentDocument.BPL_IDAssignedToInvoice = MorBranchCode;
                }

                // The company's UseNegativeAmounts setting decides how service-item lines are
                // reversed: by negating the amounts on the same side, or by swapping debit and
                // credit.
                bool negAmmount = ConnectionHolder.GetCompany(Token).GetCompanyService().GetAdminInfo().UseNegativeAmounts == BoYesNoEnum.tYES;
                // Collects the variance line pairs. It is added only after the issue exists, and
                // only if at least one pair was written.
                JournalEntries journalEntry =
                    (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);

                // Stays 0 until the final-good row creates a time booking adjustment, and then
                // keeps that entry for the rest of the rows.
                int timeBookingEntry = 0;
                // One tuple per variance pair: item code, issue line number, Line_ID of the first
                // journal line and Line_ID of the second. After posting, these locate the journal
                // lines whose blank account must be filled from the warehouse journal.
                List<Tuple<string, int, int, int>> itemsDataForJDU = new List<Tuple<string, int, int, int>>();

                while (!RecordSet.EoF)
                {
                    // The variance fields are reset on every row, so a row without a variance
                    // account never reuses the previous row's values.
                    var operType = RecordSet.Fields.Item("U_OperType").Value.ToString();
                    jdtValue = 0;
                    accountJdt = string.Empty;
                    contraAccountJdt = string.Empty;
                    // Only rows with operation type "59" produce issue lines. Other rows are
                    // passed over, though MoveNext still advances past them.
                    if (operType.Equals("59"))
                    {
                        string itemCode = RecordSet.Fields.Item("ItemCode").Value.ToString();
                        string itemType = RecordSet.Fields.Item("U_ItemType").Value;
                        int itemLine = RecordSet.Fields.Item("U_ItemLine").Value;
                        // InQty becomes the issue quantity and also the amount of serial or batch
                        // numbers picked for this line.
                        double rate = (double)RecordSet.Fields.Item("InQty").Value;
                        var warehouse = RecordSet.Fields.Item("Warehouse").Value;
                        int baseEntry = (int)RecordSet.Fields.Item("U_OperEntry").Value;
                        int baseLine = (int)RecordSet.Fields.Item("U_OperLine").Value;
                        GetPriceFromBaseDocument(operType, baseEntry, baseLine);
                        string costingCode = RecordSet.Fields.Item("OcrCode").Value;
                        string costingCode2 = RecordSet.Fields.Item("OcrCode2").Value;
                        string costingCode3 = RecordSet.Fields.Item("OcrCode3").Value;
                        string costingCode4 = RecordSet.Fields.Item("OcrCode4").Value;
                        string costingCode5 = RecordSet.Fields.Item("OcrCode5").Value;
                        string itemProject = RecordSet.Fields.Item("PrjCode").Value;
                        // Receipt_Price supplies both Price and UnitPrice of the issue line.
                        double incCosts = RecordSet.Fields.Item("Receipt_Price").Value;

                        // A row counts as the final good only when its item code equals the
                        // order's U_ItemCode and its item type is "HR". Co-products of the same
                        // item do not count.
                        var isFinalGood = itemCode == udoManufacturingOrder.U_ItemCode && RecordSet.Fields.Item("U_ItemType").Value == "HR";
                        if (isFinalGood && Convert.ToInt32(RecordSet.Fields.Item("U_TimeEntry").Value) != 0)
                        {
                            // The related line passed is Lines.Count - 1, the index of the issue
                            // line now being filled. The time booking adjustment lines therefore
                            // point at this final-good line of the main document.
                            timeBookingEntry = CreateTimeBookingAdjustment(Convert.ToInt32(RecordSet.Fields.Item("U_TimeEntry").Value), docEntry,
                                goodsAdjustmentDocument.DocObjectCodeEx,
                                documentEntriesUpdater.MainDocument.DocEntryTemporaryValue,
                                goodsAdjustmentDocument.Lines.Count - 1);
                        }

                        // Runs for every "59" row. Before the final good is reached it registers
                        // 0, and after that it registers the same time booking entry again.
                        documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.TimeBookingAdjustment, timeBookingEntry);

                        // The variance value and its account pair. An empty VarianceAccount means
                        // this row gets no journal pair.
                        jdtValue = RecordSet.Fields.Item("VarianceValue").Value;
                        accountJdt = RecordSet.Fields.Item("VarianceAccount").Value;
                        contraAccountJdt = RecordSet.Fields.Item("VarianceContrAccount").Value;

                        // Serial numbers are fetched once and kept in the inherited serialNumbers
                        // list across rows. They are queried again only when the list is null or
                        // empty, and SetSerialNumbers then picks rate of them.
                        if (GetManageType(itemCode) == ManageType.BySerial)
                        {
                            if (serialNumbers == null || serialNumbers.Count == 0)
                            {
                                uniqueSerialNo = GetUniqueSerialNumType();
                                serialNumbers = GetSerialNumbers(baseEntry, baseLine, GetOperType(operType));
                            }

                            SetSerialNumbers(ref goodsAdjustmentDocument, serialNumbers, rate, uniqueSerialNo);
                        }

                        // Batch numbers, unlike serials, are queried again for every batch-managed
                        // row and then narrowed to the quantity in rate before they are attached
                        // to the current line.
                        if (GetManageType(itemCode) == ManageType.ByBatch)
                        {
                            batchNumbers = GetBatchNumbers(baseEntry, baseLine, GetOperType(operType));
                            List<BatchNumber> batchesForPosition =
                                GetBatchNumbersForItem(
                                    batchNumbers,
                                    rate);
                            SetBatchNumbers(ref goodsAdjustmentDocument, batchesForPosition);
                        }

                        // These setters fill the current issue line. The Lines.Add at the end of
                        // the row commits it and opens the next one.
                        goodsAdjustmentDocument.Lines.ItemCode = itemCode;
                        goodsAdjustmentDocument.Lines.Quantity = rate;
                        goodsAdjustmentDocument.Lines.Price = incCosts;
                        goodsAdjustmentDocument.Lines.UnitPrice = incCosts;
                        goodsAdjustmentDocument.Lines.WarehouseCode = warehouse.ToString();
                        // Project and dimension codes are assigned only when non-empty, so an
                        // empty value leaves the DI default on the line.
                        if (!string.IsNullOrEmpty(itemProject))
                        {
                            goodsAdjustmentDocument.Lines.ProjectCode = itemProject;
                        }

                        if (!string.IsNullOrEmpty(costingCode))
                        {
                            goodsAdjustmentDocument.Lines.CostingCode = costingCode;
                        }

                        if (!string.IsNullOrEmpty(costingCode2))
                        {
                            goodsAdjustmentDocument.Lines.CostingCode2 = costingCode2;
                        }

                        if (!string.IsNullOrEmpty(costingCode3))
                        {
                            goodsAdjustmentDocument.Lines.CostingCode3 = costingCode3;
                        }

                        if (!string.IsNullOrEmpty(costingCode4))
                        {
                            goodsAdjustmentDocument.Lines.CostingCode4 = costingCode4;
                        }

                        if (!string.IsNullOrEmpty(costingCode5))
                        {
                            goodsAdjustmentDocument.Lines.CostingCode5 = costingCode5;
                        }

                        // The line's G/L account is copied from the base document line. Its
                        // leading digit "4" later decides whether settlement costs by type apply.
                        goodsAdjustmentDocument.Lines.AccountCode =
                            GetAccountFromBaseDocument("59", baseEntry, baseLine);
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_DocNum").Value =
                            udoManufacturingOrder.DocNum.ToString();
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_DocEntry").Value =
                            udoManufacturingOrder.DocEntry.ToString();
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_ItemType")
                            .Value = itemType;
                        // Revision by item type: "HR" takes the order header's revision, while
                        // "CP" and "SC" take the revision of the co-product or scrap whose
                        // U_LineNum equals the row's U_ItemLine. With no match or another type,
                        // the revision stays empty, and the revision name is looked up with that
                        // empty value.
                        string revision = string.Empty;
                        switch (itemType)
                        {
                            case "HR":
                                revision = udoManufacturingOrder.U_Revision;
                                break;
                            case "CP":
                                var coproduct = udoManufacturingOrder.Coproducts.FirstOrDefault(p => p.U_LineNum == itemLine);
                                if (coproduct != null)
                                {
                                    revision = coproduct.U_Revision;
                                }


                                break;
                            case "SC":
                                var scrap = udoManufacturingOrder.Scraps.FirstOrDefault(p => p.U_LineNum == itemLine);
                                if (scrap != null)
                                {
                                    revision = scrap.U_Revision;
                                }


                                break;
                        }
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_Revision")
                            .Value = revision;
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_RevisionName")
                            .Value = ItemUtils.GetRevisionName(itemCode, revision, Token);
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_LineNum").Value =
                            itemLine;
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_BaseType").Value =
                            operType;
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_BaseEntry").Value =
                            baseEntry;
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_BaseLine").Value =
                            baseLine;
                        // U_RelatedType starts as "-1". In backflush mode, non-final lines
                        // overwrite it with a link to the main document's final-good line.
                        goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_RelatedType").Value =
                            "-1";
                        // Under backflush, the final-good line publishes its LineNum to the main
                        // document. Every other line points at the main document's temporary entry
                        // and final-good temporary line.
                        if (backflush)
                        {
                            if (itemType == "HR")
                            {
                                documentEntriesUpdater.MainDocument.FinalGoodLineNumberValue =
                                    goodsAdjustmentDocument.Lines.LineNum;
                            }
                            else
                            {
                                goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_RelatedType")
                                    .Value = goodsAdjustmentDocument.DocObjectCodeEx;
                                goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_RelatedEntry")
                                    .Value = documentEntriesUpdater.MainDocument.DocEntryTemporaryValue;
                                goodsAdjustmentDocument.Lines.UserFields.Fields.Item("U_RelatedLine")
                                    .Value =
                                    documentEntriesUpdater.MainDocument.FinalGoodTemporaryLineNumberValue;
                            }
                        }



                        // The key is the index of the issue line currently being filled, which
                        // matches the DocLineNum the warehouse journal reports for it after
                        // posting.
                        countShiftAccount.Add(goodsAdjustmentDocument.Lines.Count - 1, new List<int>());

                        // Variance is posted as two mirrored lines. For example, with
                        // VarianceValue 25 the VarianceAccount line gets debit -25 and the
                        // VarianceContrAccount line gets debit 25, each naming the other as contra
                        // account, so the pair nets to zero.
                        if (accountJdt != "")
                        {
                            // A new DI journal entry already holds one empty line, so
                            // SetCurrentLine(Count - 1) always addresses the newest, still empty
                            // line that the preceding Add left open.
                            journalEntry.Lines.SetCurrentLine(journalEntry.Lines.Count - 1);
                            journalEntry.Lines.AccountCode = accountJdt;
                            journalEntry.Lines.ContraAccount = contraAccountJdt;
                            journalEntry.Lines.Credit = 0;
                            journalEntry.Lines.Debit = jdtValue * -1;
                            // The Line_ID is captured before Add so it identifies this line when
                            // its blank accounts are filled after the issue is posted.
                            int nrOfLineJournal = journalEntry.Lines.Line_ID;
                            journalEntry.Lines.Reference2 = udoManufacturingOrder.DocNum.ToString();
                            if (!string.IsNullOrEmpty(itemProject))
                            {
                                journalEntry.Lines.ProjectCode = itemProject;
                            }

                            if (!string.IsNullOrEmpty(costingCode))
                            {
                                journalEntry.Lines.CostingCode = costingCode;
                            }

                            if (!string.IsNullOrEmpty(costingCode2))
                            {
                                journalEntry.Lines.CostingCode2 = costingCode2;
                            }

                            if (!string.IsNullOrEmpty(costingCode3))
                            {
                                journalEntry.Lines.CostingCode3 = costingCode3;
                            }

                            if (!string.IsNullOrEmpty(costingCode4))
                            {
                                journalEntry.Lines.CostingCode4 = costingCode4;
                            }

                            if (!string.IsNullOrEmpty(costingCode5))
                            {
                                journalEntry.Lines.CostingCode5 = costingCode5;
                            }

                            // U_LineNumRef ties the journal line to the issue line, and U_MOREntry
                            // and U_MORDocNum tie it to the manufacturing order.
                            journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = goodsAdjustmentDocument.Lines.LineNum;
                            journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = udoManufacturingOrder.DocEntry.ToString();
                            journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = udoManufacturingOrder.DocNum.ToString();
                            if (branchEnabled)
                            {
                                journalEntry.Lines.BPLID = MorBranchCode;
                            }

                            journalEntry.Lines.VatDate = documentsDate;
                            // Add commits the first half of the pair and appends the empty line
                            // that the second half fills.
                            journalEntry.Lines.Add();

                            // The second half swaps account and contra account and carries the
                            // positive value.
                            journalEntry.Lines.SetCurrentLine(journalEntry.Lines.Count - 1);
                            journalEntry.Lines.AccountCode = contraAccountJdt;
                            journalEntry.Lines.ContraAccount = accountJdt;
                            journalEntry.Lines.Credit = 0;
                            journalEntry.Lines.Debit = jdtValue;
                            journalEntry.Lines.Reference2 = udoManufacturingOrder.DocNum.ToString();
                            if (!string.IsNullOrEmpty(itemProject))
                            {
                                journalEntry.Lines.ProjectCode = itemProject;
                            }

                            if (!string.IsNullOrEmpty(costingCode))
                            {
                                journalEntry.Lines.CostingCode = costingCode;
                            }

                            if (!string.IsNullOrEmpty(costingCode2))
                            {
                                journalEntry.Lines.CostingCode2 = costingCode2;
                            }

                            if (!string.IsNullOrEmpty(costingCode3))
                            {
                                journalEntry.Lines.CostingCode3 = costingCode3;
                            }

                            if (!string.IsNullOrEmpty(costingCode4))
                            {
                                journalEntry.Lines.CostingCode4 = costingCode4;
                            }

                            if (!string.IsNullOrEmpty(costingCode5))
                            {
                                journalEntry.Lines.CostingCode5 = costingCode5;
                            }

                            journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = goodsAdjustmentDocument.Lines.LineNum;
                            journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = udoManufacturingOrder.DocEntry.ToString();
                            journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = udoManufacturingOrder.DocNum.ToString();
                            int nrOfLineJournal2 = journalEntry.Lines.Line_ID;

                            if (branchEnabled)
                            {
                                journalEntry.Lines.BPLID = MorBranchCode;
                            }

                            journalEntry.Lines.VatDate = documentsDate;
                            journalEntry.Lines.Add();

                            // Recorded only for rows with a variance account, so the fill-in loop
                            // after posting touches only these pairs.
                            var tmpData = new Tuple<string, int, int, int>(itemCode, goodsAdjustmentDocument.Lines.LineNum, nrOfLineJournal, nrOfLineJournal2);
                            itemsDataForJDU.Add(tmpData);
                        }

                        #region SettlementCosts

                        // Settlement costs by type apply when the decision for the order's item
                        // and warehouse and this row's item and warehouse is true, and the issue
                        // line's account starts with "4".
                        if (CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeDecision(udoManufacturingOrder.U_ItemCode, udoManufacturingOrder.U_Warehouse, itemCode, warehouse, Token) &&
                                        goodsAdjustmentDocument.Lines.AccountCode.StartsWith("4"))
                        {
                            changeJournalEntry = true;
                            // The account pair for the settlement-cost lines: one posted as the
                            // account and the other as its contra, and then the reverse.
                            string accountWoaTcByItemType = CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetCostsByTypeAccount(
                                                             udoManufacturingOrder.U_ItemCode,
                                                             udoManufacturingOrder.U_Warehouse,
                                                             itemCode,
                                                             warehouse,
                                                             Token);
                            string accountWmCbSTByItemType =
                                CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetSettlementCostsByTypeAccount(
                                    udoManufacturingOrder.U_ItemCode,
                                    udoManufacturingOrder.U_Warehouse,
                                    itemCode,
                                    warehouse,
                                    Token);


                            #region CheckAccounts

                            // Both accounts are checked before any JDT line is written. A failed
                            // check throws, which stops the whole action before the issue is
                            // added.
                            string errorMesage;

                            if (!AccountPicker.CheckAccount(accountWoaTcByItemType, out errorMesage, Token))
                            {
                                errorMesage =
                                    string.Format(Translation.GetTranslatedMessage(errorMesage), accountWoaTcByItemType);
                                if (accoutingType == AccountPicker.ProductionWipType.MasterItem)
                                {
                                    errorMesage +=
                                        string.Format(
                                            " " + Translation.GetTranslatedMessage("CT_PF_CheckWipContrAccount"),
                                            Translation.GetTranslatedMessage(GetGLMethod(udoManufacturingOrder.U_ItemCode)));
                                }
                                else if (accoutingType == AccountPicker.ProductionWipType.Component)
                                {
                                    errorMesage +=
                                        string.Format(
                                            " " + Translation.GetTranslatedMessage("CT_PF_CheckWipContrAccount"),
                                            Translation.GetTranslatedMessage(GetGLMethod(itemCode)));
                                }

                                createAdjustment = false;
                                throw new Exception("Check account from group '5' for settlement costs by type.");

                            }

                            if (!AccountPicker.CheckAccount(accountWmCbSTByItemType, out errorMesage, Token))
                            {
                                errorMesage =
                                    string.Format(Translation.GetTranslatedMessage(errorMesage), accountWmCbSTByItemType);
                                if (accoutingType == AccountPicker.ProductionWipType.MasterItem)
                                {
                                    errorMesage +=
                                        string.Format(
                                            " " + Translation.GetTranslatedMessage("CT_PF_CheckSettlementCostsByTypeAccount"),
                                            Translation.GetTranslatedMessage(GetGLMethod(udoManufacturingOrder.U_ItemCode)));
                                }
                                else if (accoutingType == AccountPicker.ProductionWipType.Component)
                                {
                                    errorMesage +=
                                        string.Format(
                                            " " + Translation.GetTranslatedMessage("CT_PF_CheckSettlementCostsByTypeAccount"),
                                            Translation.GetTranslatedMessage(GetGLMethod(itemCode)));
                                }

                                createAdjustment = false;
                                throw new Exception("Check account '490' for settlement costs by type.");
                            }


                            #endregion

                            #region To Journal Entry

                            // The first line of the settlement pair. Credit is zeroed, and its
                            // amount is set later from the warehouse journal value.
                            JDT.Lines.Add();
                            JDT.Lines.SetCurrentLine(JDT.Lines.Count - 1);
                            JDT.Lines.AccountCode = accountWoaTcByItemType;
                            JDT.Lines.ContraAccount = accountWmCbSTByItemType;
                            JDT.Lines.Credit = 0;

                            // The JDT index is stored under this issue line, so the warehouse
                            // journal value for the line can be written to exactly these two rows.
                            countShiftAccount[goodsAdjustmentDocument.Lines.Count - 1]
                                    .Add(JDT.Lines.Count - 1);
                            if (branchEnabled)
                            {
                                JDT.Lines.BPLID = MorBranchCode;
                            }

                            // The mirrored second line swaps account and contra account. Debit is
                            // zeroed, and its amount comes later in the same way.
                            JDT.Lines.Add();
                            JDT.Lines.SetCurrentLine(JDT.Lines.Count - 1);
                            JDT.Lines.AccountCode = accountWmCbSTByItemType;
                            JDT.Lines.ContraAccount = accountWoaTcByItemType;
                            JDT.Lines.Debit = 0;

                            if (branchEnabled)
                            {
                                JDT.Lines.BPLID = MorBranchCode;
                            }

                            countShiftAccount[goodsAdjustmentDocument.Lines.Count - 1]
                                    .Add(JDT.Lines.Count - 1);


                            #endregion
                        }

                        #endregion



                        // Commits the filled issue line and opens an empty one for the next "59"
                        // row.
                        goodsAdjustmentDocument.Lines.Add();
                    }

                    RecordSet.MoveNext();
                }

                // The service-item reversal is posted before the issue is added and is linked to
                // the main document's temporary entry and final-good temporary line. It returns -1
                // when the receipt has no service postings.
                int timeBookingAdjustmentAdd = CreateServiceJournalEntryAdjustment(docEntry, receiptEntry,
                    udoManufacturingOrder.DocNum, negAmmount,
                    branchEnabled, MorBranchCode, goodsAdjustmentDocument.DocObjectCodeEx,
                    documentEntriesUpdater.MainDocument.DocEntryTemporaryValue,
                    documentEntriesUpdater.MainDocument.FinalGoodTemporaryLineNumberValue);
                documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.JournalEntry, timeBookingAdjustmentAdd);

                if (createAdjustment)
                {
                    // A nonzero result throws with the DI error code and text. At that point the
                    // issue does not exist, although the service reversal above was already added.
                    int adjustmentAdd = goodsAdjustmentDocument.Add();
                    if (adjustmentAdd != 0)
                    {
                        throw new Exception(string.Format("Can't add adjustment for Goods Receipt. {0}: {1}",
                            adjustmentAdd, ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
                    }

                    // GetNewObjectKey, read right after Add, gives the DocEntry of the new issue.
                    var goodsAdjustmentKey =
                        int.Parse(ConnectionHolder.GetCompany(Token).GetNewObjectKey());

                    (documentNumer as List<int>).Add(goodsAdjustmentKey);

                    // The document number is the next ordinal: with two documents already recorded
                    // this one becomes 3. The same ordinal keys the time booking entry, so both
                    // maps line up.
                    Dictionary<int, string> docNumberForNumber = new Dictionary<int, string>();
                    docNumberForNumber.Add(goodsAdjustmentKey, "59");
                    references.Add(new DocRef("59", goodsAdjustmentKey));

                    int number = documentNumbers.Count + 1;

                    documentNumbers.Add(number, docNumberForNumber);
                    timeBookingAdjustment.Add(number, timeBookingEntry);
                    // The main document's entry now holds the real DocEntry, which the final
                    // GoodsIssue reference uses.
                    documentEntriesUpdater.MainDocument.DocEntryValue = goodsAdjustmentKey;

                    // The issue is reloaded so that TransNum, the journal entry created
                    // automatically by posting, can be read.
                    goodsAdjustmentDocument.GetByKey(goodsAdjustmentKey);
                    var goodsTransNum = goodsAdjustmentDocument.TransNum;

                    // The automatic journal entry is loaded only to copy its series. getAutomatic
                    // is true only when that entry was found, and the COM object is released right
                    // after use.
                    JournalEntries jdtToCheckSeriesAutomatic =
                    (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                    var getAutomatic = jdtToCheckSeriesAutomatic.GetByKey(goodsTransNum);
                    var series = jdtToCheckSeriesAutomatic.Series;

                    Marshal.ReleaseComObject(jdtToCheckSeriesAutomatic);

                    // Warehouse journal lines of the new issue (type "60"). Their accounts fill
                    // blank variance accounts, and their values become the settlement-cost
                    // amounts.
                    WhseJournal whseJournalDocument = new WhseJournal(Token, "60",-1, goodsAdjustmentKey);
                    #region Journal

                    var go = true;

                    // Since a new DI journal entry starts with one empty line and each written
                    // variance line appends another, a count of two or more means at least one
                    // variance pair was written.
                    if (journalEntry.Lines.Count >= 2)
                    {
                        journalEntry.DueDate = goodsAdjustmentDocument.DocDueDate;
                        journalEntry.ReferenceDate = goodsAdjustmentDocument.DocDate;
                        journalEntry.TaxDate = goodsAdjustmentDocument.TaxDate;
                        journalEntry.Memo = "Goods Receipt Adjustment Sup.";
                        // The variance entry reuses the series of the issue's automatic journal
                        // entry.
                        journalEntry.Series = series;
                        journalEntry.UserFields.Fields.Item("U_TransType").Value = "60";
                        journalEntry.UserFields.Fields.Item("U_BaseRef").Value = goodsAdjustmentKey;

                        journalEntry.UserFields.Fields.Item("U_BaseJERef").Value =
                            goodsAdjustmentDocument.TransNum.ToString();
                        journalEntry.Reference = goodsAdjustmentDocument.DocNum.ToString();
                        journalEntry.Reference2 = udoManufacturingOrder.DocNum.ToString();

                        string project = string.Empty;

                        // For each variance pair, the DOffDecAcc of the warehouse journal line
                        // with the same item code, type "60" and issue line number is looked up.
                        // If several match, the last one wins, and with no match the value stays
                        // empty.
                        foreach (var item in itemsDataForJDU)
                        {
                            var itemCode = item.Item1;
                            var lineNum = item.Item2;
                            var jdtLine = item.Item3;
                            var jdtCounterLine = item.Item4;
                            project = string.Empty;
                            for (int y = 0; y < whseJournalDocument.Lines.Count; y++)
                            {
                                whseJournalDocument.Lines.SetCurrentLine(y);
                                if (whseJournalDocument.Lines.ItemCode == itemCode &&
                                    Convert.ToString(whseJournalDocument.Lines.TransType) == "60")
                                {
                                    if (whseJournalDocument.Lines.DocLineNum == lineNum)
                                    {
                                        project = whseJournalDocument.Lines.DOffDecAcc;
                                    }
                                }


                            }

                            // Only empty accounts are filled. On the first line that is the contra
                            // account, on the second the account, both of which come from an empty
                            // VarianceContrAccount.
                            journalEntry.Lines.SetCurrentLine(jdtLine);
                            if (journalEntry.Lines.ContraAccount == "")
                            {
                                journalEntry.Lines.ContraAccount = project;
                            }


                            journalEntry.Lines.SetCurrentLine(jdtCounterLine);
                            if (journalEntry.Lines.AccountCode == "")
                            {
                                journalEntry.Lines.AccountCode = project;
                            }
                        }

                        if (go)
                        {
                            // ReferenceDate is set to documentsDate here, replacing the issue's
                            // DocDate assigned above.
                            journalEntry.VatDate = documentsDate;
                            journalEntry.ReferenceDate = documentsDate;
                            // On failure the DI error is fetched. It is shown on the status bar
                            // only when Token is empty, which is the case where the code reaches
                            // ConnectionHolder.Application, and it is then thrown.
                            if (journalEntry.Add() != 0)
                            {
                                int errorCode;
                                string errString;
                                ConnectionHolder.GetCompany(Token).GetLastError(out errorCode, out errString);
                                if (string.IsNullOrEmpty(Token))
                                {
                                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_CantAddJournalEntryAfterAddingGoodsIssue") + ": " + errorCode + "; " + errString,
                                        SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                }

                                throw new Exception(errString);
                            }

                            // The new journal entry is registered under object type "30".
                            references.Add(new DocRef("30", long.Parse(ConnectionHolder.GetCompany(Token).GetNewObjectKey())));
                        }
                    }

                    #endregion

                    #region SecondJournalEntry

                    // Runs only when at least one line used settlement costs by type and the
                    // issue's automatic journal entry was found. Both operands are plain bools, so
                    // & evaluates both.
                    if (changeJournalEntry & getAutomatic)
                    {
                        JournalEntries journalEntryJERef =
                            (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                        #region JERef
                        journalEntryJERef.ReferenceDate = goodsAdjustmentDocument.DocDueDate;
                        journalEntryJERef.DueDate = goodsAdjustmentDocument.DocDueDate;
                        journalEntryJERef.TaxDate = goodsAdjustmentDocument.TaxDate;
                        journalEntryJERef.VatDate = goodsAdjustmentDocument.VatDate;
                        // The journal series is applied only when one was configured under "30".
                        if (AdjustDocumentDetails.seriesForDocuments.ContainsKey("30"))
                        {
                            journalEntryJERef.Series = seriesForJournalEntries;
                        }

                        journalEntryJERef.Memo = "Adjustment";
                        journalEntryJERef.Reference = goodsAdjustmentDocument.DocNum.ToString();
                        journalEntryJERef.Reference2 = udoManufacturingOrder.DocNum.ToString();

                        // Copies the JDT lines one to one. The first JDT line reuses the empty
                        // line a new DI entry already holds (Add runs only if Count is 0), and
                        // each later line is appended. This keeps entry line i equal to JDT line
                        // i, which countShiftAccount relies on.
                        for (int i2 = 0; i2 <= JDT.Lines.Count - 1; i2++)
                        {

                            if (journalEntryJERef.Lines.Count == 0 & i2 == 0)
                            {

                                journalEntryJERef.Lines.Add();
                            }
                            else if (i2 >= 1)
                            {

                                journalEntryJERef.Lines.Add();
                            }

                            journalEntryJERef.Lines.SetCurrentLine(journalEntryJERef.Lines.Count - 1);
                            JDT.Lines.SetCurrentLine(i2);

                            journalEntryJERef.Lines.AccountCode = JDT.Lines.AccountCode;
                            journalEntryJERef.Lines.ContraAccount = JDT.Lines.ContraAccount;
                            journalEntryJERef.Lines.Credit = JDT.Lines.Credit;
                            journalEntryJERef.Lines.Debit = JDT.Lines.Debit;
                            journalEntryJERef.Lines.VatDate = documentsDate;

                            if (branchEnabled)
                            {
                                journalEntryJERef.Lines.BPLID = MorBranchCode;
                            }

                        }

                        // Header user fields link the entry to the issue and to its automatic
                        // journal entry.
                        journalEntryJERef.UserFields.Fields.Item("U_TransType").Value = "60";
                        journalEntryJERef.UserFields.Fields.Item("U_BaseRef").Value = goodsAdjustmentKey;

                        journalEntryJERef.UserFields.Fields.Item("U_BaseJERef").Value =
                                goodsAdjustmentDocument.TransNum.ToString();

                        // These line user fields are written once, after the loop, so they land
                        // only on the current line, which is the last copied one.
                        journalEntryJERef.Lines.UserFields.Fields.Item("U_BaseType").Value =
                                BoObjectTypes.oJournalEntries;
                        journalEntryJERef.Lines.UserFields.Fields.Item("U_BaseEntry").Value = JDT.JdtNum;
                        journalEntryJERef.Lines.UserFields.Fields.Item("U_BaseLine").Value =
                                JDT.Lines.Line_ID;
                        journalEntryJERef.Lines.UserFields.Fields.Item("U_RelatedType").Value =
                                "-1";
                        #endregion
                        // Amounts come from the warehouse journal. For each of its lines, the JDT
                        // rows stored under its DocLineNum receive the absolute TransValue:
                        // accounts starting with "49" are credited, all others debited. For
                        // example, TransValue -80 gives credit 80 on the "49" line and debit 80 on
                        // its partner.
                        foreach (IWhseJournalLines wj in whseJournalDocument.Lines)
                        {
                            foreach (var countLine in countShiftAccount[wj.DocLineNum])
                            {
                                journalEntryJERef.Lines.SetCurrentLine(countLine);
                                if (journalEntryJERef.Lines.AccountCode.StartsWith("49"))
                                {
                                    journalEntryJERef.Lines.Credit = Math.Abs(wj.TransValue);
                                }
                                else
                                {
                                    journalEntryJERef.Lines.Debit = Math.Abs(wj.TransValue);
                                }
                            }
                        }

                        if (go)
                        {
                            journalEntryJERef.VatDate = documentsDate;
                            // Same failure handling as the variance entry: status bar text only
                            // without a Token, then the DI error text is thrown.
                            if (journalEntryJERef.Add() != 0)
                            {
                                int errorCode;
                                string errString;
                                ConnectionHolder.GetCompany(Token).GetLastError(out errorCode, out errString);
                                if (string.IsNullOrEmpty(Token))
                                {
                                    ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_CantAddJournalEntryAfterAddingGoodsIssue") + ": " + errorCode + "; " + errString,
                                        SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                                }

                                throw new Exception(errString);
                            }

                            references.Add(new DocRef("30", long.Parse(ConnectionHolder.GetCompany(Token).GetNewObjectKey())));
                        }
                    }

                    #endregion

                    #region ProfirAndLossJDT
                    // A profit and loss entry is built only when the company's UseProdPL setting
                    // in OADM equals "Y", in any letter case.
                    if (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        bool documentCreated = false;
                        int seriesResult = 0;
                        // The default journal series for the order's branch, or for -1 when
                        // branches are disabled.
                        var defaultSeriesForDocument = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, "30", MorBranchCode, out seriesResult, null);
                        // The helper reports through documentCreated whether there is anything to
                        // post. When it is false, nothing is added and no error is raised.
                        var profitAndLossJournalEntry = ProfitAndLossJournalTools.CreateProfitAndLossJournalEntryFor(Token, TransactionType.GoodsIssue, goodsAdjustmentKey, defaultSeriesForDocument, TaxDate, goodsAdjustmentDocument.DocDate, JrnlMemo, goodsAdjustmentKey, out documentCreated);
                        if (documentCreated)
                        {
                            if (profitAndLossJournalEntry.Add() != 0)
                            {
                                throw new UDOException(ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), "");
                            }
                        }
                    }
                    #endregion

                    // The GoodsIssue reference is registered last, using the DocEntry stored on
                    // the main document after the issue was added.
                    documentEntriesUpdater.AddDocumentReference(DocumentEntriesUpdater.DocumentTypes.GoodsIssue, documentEntriesUpdater.MainDocument.DocEntryValue);
                }
            }
            catch (COMException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Reverses the service-item journal lines that the query returns for the order and
        /// receipt, all inside one new journal entry. It returns the new entry's key, or -1 when
        /// the query returns no rows, in which case nothing is created or registered.
        /// </summary>
        private int CreateServiceJournalEntryAdjustment(int MorEtry, int baseReceiptNr, int morNr, bool negAmmount,
            bool enableBranch, int branch, string relatedType, int relatedEntry, int relatedLine)
        {
            int retVal = -1;
            using (CylaLia.Core.DI.Database.CTRecordset rs = Queries.Query.PickAndPackQueries.AdjustServiceItem(Token, MorEtry, baseReceiptNr))
            {
                if (rs.RecordCount == 0)
                {
                    return -1;
                }

                int currentEntry = 0;
                int currentLineID = 0;
                JournalEntries oJecAdjusstment =
                    (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                // Header fields mark the entry as "NonStock" and carry the order number in
                // Reference2 and in the translated memo.
                oJecAdjusstment.Reference2 = morNr.ToString();
                oJecAdjusstment.Memo = Translation.GetTranslatedMessage("CT_PF_ServiceAdjustmentMemo", morNr);
                oJecAdjusstment.UserFields.Fields.Item("U_TransType").Value = "NonStock";
                oJecAdjusstment.VatDate = documentsDate;
                oJecAdjusstment.ReferenceDate = documentsDate;
                
                JournalEntries_Lines lineAdjusstment = oJecAdjusstment.Lines;
                // The loop steps with MoveNext once per record, bounded by RecordCount.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    currentEntry = rs.Fields.Item("TransId").Value;
                    currentLineID = rs.Fields.Item("Line_ID").Value;
                    // With negative amounts allowed, sides are kept and values negated: Debit 50
                    // becomes debit -50. Otherwise debit and credit are swapped, so Debit 50
                    // becomes credit 50. U_Qty is negated only in the first case.
                    if (negAmmount)
                    {
                        lineAdjusstment.AccountCode = rs.Fields.Item("Account").Value;
                        lineAdjusstment.ContraAccount = rs.Fields.Item("ContraAct").Value;
                        lineAdjusstment.Credit = rs.Fields.Item("Credit").Value * (-1d);
                        lineAdjusstment.Debit = rs.Fields.Item("Debit").Value * (-1d);
                        lineAdjusstment.UserFields.Fields.Item("U_Qty").Value = rs.Fields.Item("U_Qty").Value * (-1d);
                    }
                    else
                    {
                        lineAdjusstment.AccountCode = rs.Fields.Item("Account").Value;
                        lineAdjusstment.ContraAccount = rs.Fields.Item("ContraAct").Value;
                        lineAdjusstment.Credit = rs.Fields.Item("Debit").Value;
                        lineAdjusstment.Debit = rs.Fields.Item("Credit").Value;
                        lineAdjusstment.UserFields.Fields.Item("U_Qty").Value = rs.Fields.Item("U_Qty").Value;
                    }

                    lineAdjusstment.Reference2 = morNr.ToString();

                    lineAdjusstment.UserFields.Fields.Item("U_LineNumRef").Value =
                       rs.Fields.Item("U_LineNumRef").Value;

                    lineAdjusstment.UserFields.Fields.Item("U_MOREntry").Value = MorEtry;
                    lineAdjusstment.UserFields.Fields.Item("U_MORDocNum").Value = morNr;
                    lineAdjusstment.UserFields.Fields.Item("U_BaseType").Value = "30";
                    // Each reversing line points back to the source entry and line through
                    // U_BaseType "30", U_BaseEntry and U_BaseLine.
                    lineAdjusstment.UserFields.Fields.Item("U_BaseEntry").Value = currentEntry;
                    lineAdjusstment.UserFields.Fields.Item("U_BaseLine").Value = currentLineID;
                    lineAdjusstment.UserFields.Fields.Item("U_RelatedType").Value = relatedType;
                    lineAdjusstment.UserFields.Fields.Item("U_RelatedEntry").Value = relatedEntry;
                    lineAdjusstment.UserFields.Fields.Item("U_RelatedLine").Value = relatedLine;
                    lineAdjusstment.LineMemo = rs.Fields.Item("LineMemo").Value;
                    // ProfitCode from the source line becomes the first costing code, and the
                    // other four dimensions and the project are copied directly.
                    lineAdjusstment.CostingCode = rs.Fields.Item("ProfitCode").Value;
                    lineAdjusstment.CostingCode2 = rs.Fields.Item("OcrCode2").Value;
                    lineAdjusstment.CostingCode3 = rs.Fields.Item("OcrCode3").Value;
                    lineAdjusstment.CostingCode4 = rs.Fields.Item("OcrCode4").Value;
                    lineAdjusstment.CostingCode5 = rs.Fields.Item("OcrCode5").Value;
                    lineAdjusstment.ProjectCode = rs.Fields.Item("Project").Value;
                    // BPLID is set only when branches are enabled and a real branch was found, not
                    // the -1 placeholder.
                    if (enableBranch && branch != -1)
                    {
                        lineAdjusstment.BPLID = branch;
                    }

                    lineAdjusstment.VatDate = documentsDate;
                    // Add commits the filled line and opens the next one. The same lines object is
                    // reused for every record.
                    lineAdjusstment.Add();
                    rs.MoveNext();
                }

                // A failed Add reports the DI error, on the status bar only when there is no
                // Token, and then throws.
                if (oJecAdjusstment.Add() != 0)
                {
                    int errorCode;
                    string errString;
                    ConnectionHolder.GetCompany(Token).GetLastError(out errorCode, out errString);
                    if (string.IsNullOrEmpty(Token))
                    {
                        ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_CantAddJournalEntryAfterAddingGoodsIssue") + ": " + errorCode + "; " + errString,
                            SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                    }

                    throw new Exception(errString);
                }

                // NonStockItemAdjustmentReferences pairs the TransId of the last source record
                // read with the new entry's key.
                retVal = int.Parse(ConnectionHolder.GetCompany(Token).GetNewObjectKey());
                NonStockItemAdjustmentReferences = new Tuple<int, int>(currentEntry, retVal);
                references.Add(new DocRef("30", retVal));
            }

            return retVal;
        }

        /// <summary>
        /// Creates an operation time recording adjustment that zeroes the working hours this order
        /// booked under the given time entry, and links those lines to the issue line being built.
        /// It returns the new adjustment's key, which is also added to references.
        /// </summary>
        private int CreateTimeBookingAdjustment(int entry, int MorDocEntry, string relatedType, int relatedEntry, int relatedLine)
        {
            var objTimeRecordAdjust =
            UdoFactoryClass.CreateDocument(Token,
                ObjectTypes.OperationTimeRecordingAdjustment) as
            CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustment;
            var objTimeRecord = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording) as CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecording;
            // When the time recording was already corrected, the new adjustment is based on its
            // latest correction; otherwise it is based on the original recording. This way
            // adjustments build on each other.
            var lastCorectedEntry = objTimeRecord.GetLastCorrectedDocEntry(entry, "CT_PF_OperTimeRec");
            if (lastCorectedEntry == 0)
                objTimeRecordAdjust.CreateAdjustmentFromOperationTimeRecordings(entry);
            else
                objTimeRecordAdjust.CreateAdjustmentFromOperationTimeRecordingsAdjustment(lastCorectedEntry);
            // Only lines that belong to this manufacturing order are changed. Lines of other
            // orders keep their hours and links.
            for (int ii = 0; ii < objTimeRecordAdjust.Lines.Count; ii++)
            {
                objTimeRecordAdjust.Lines.SetCurrentLine(ii);
                if (objTimeRecordAdjust.Lines.U_MORDocEntry == MorDocEntry)
                {
                    objTimeRecordAdjust.Lines.U_WorkingHours = TimeSpan.Zero;
                    objTimeRecordAdjust.Lines.U_RelatedType = relatedType;
                    objTimeRecordAdjust.Lines.U_RelatedEntry = relatedEntry;
                    objTimeRecordAdjust.Lines.U_RelatedLine = relatedLine;
                }
            }

            ((object)objTimeRecordAdjust as API.Documents.OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment).U_Backflushed =
                API.Enumerators.YesNoType.Yes;

            // U_Backflushed, set just above through the concrete class, is stored with the
            // adjustment. The key comes from GetLastObjectCode, and Convert.ToInt32 throws if it
            // is not numeric.
            objTimeRecordAdjust.Add();
            var keyStr = objTimeRecordAdjust.GetLastObjectCode();
            var timeBookingAdjustmentAdd = Convert.ToInt32(keyStr);
            references.Add(new DocRef("CT_PF_OperTimeRec", timeBookingAdjustmentAdd));
            return (int)timeBookingAdjustmentAdd;
        }
    }
}
