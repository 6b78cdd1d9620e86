/*
 * Helpers for a goods-receipt action that allocate batch and bin stock, cache manufacturing orders
 * and build journal entries. RemoveZeroBinAndBatches prunes empty stock, and GetBins turns
 * batch-to-bins data into bin-to-batches data. GetBatchesQueue takes a requested quantity from a
 * shared list of available batches and subtracts what it takes from that list, so later calls on
 * the same list only see what is left. GetMor keeps loaded manufacturing orders in morslist so
 * every caller in one action works on the same instance. CreateNonStockJournal fills, but does not
 * save, a balanced journal entry, and GetTransValueFromOINM reads transaction values keyed by
 * document line number.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.Costing.Accounting;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : Core.PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        /// <summary>
        /// Changes the list in place: batches whose quantity is not positive are removed, and each
        /// remaining batch's Bins is replaced by a new list holding only bins with positive
        /// quantity.
        /// </summary>
        private void RemoveZeroBinAndBatches(List<BatchElem> availableBatches)
        {
            // The negated comparison removes zero and negative quantities, and also NaN, because
            // NaN > 0 is false.
            availableBatches.RemoveAll(b => !(b.BatchQty > 0));
            availableBatches.ForEach(p =>
            {
                p.Bins = p.Bins.Where(b => b.BinQty > 0).ToList();
            });
        }
        /// <summary>
        /// Pivots batch-to-bins data into one entry per bin code, each listing the batches stored
        /// in it. For example, batch A (10) in bins X (4) and Y (6), plus batch B (5) in X (5),
        /// gives X with quantity 9 and batches A(10) and B(5), and Y with quantity 6 and batch
        /// A(10).
        /// </summary>
        private List<BinElem> GetBins(List<BatchElem> availableBatches)
        {
            List<BinElem> list = new List<BinElem>();
            foreach (BatchElem batchElem in availableBatches)
            {
                // A single bin-less copy per source batch, carrying the whole batch quantity
                // rather than the bin's share; the same object is added to every bin the batch
                // occupies.
                BatchElem be = new BatchElem()
                {
                    Batch = batchElem.Batch,
                    BatchQty = batchElem.BatchQty
                };
                foreach (BinElem bin in batchElem.Bins)
                {
                    // Bin codes are matched case-insensitively, so codes that differ only in case
                    // merge into one entry that keeps the first bin's AbsEntry, sort code and
                    // date.
                    if (list.Any(p => p.BinCode.Equals(bin.BinCode, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        var al = list.First(p => p.BinCode.Equals(bin.BinCode, StringComparison.InvariantCultureIgnoreCase));
                        al.BinQty += bin.BinQty;
                        al.Batches.Add(be);
                    }
                    else
                    {
                        BinElem newBin = new BinElem()
                        {
                            BinAbsEntry = bin.BinAbsEntry,
                            BinCode = bin.BinCode,
                            AlternativeSortCode = bin.AlternativeSortCode,
                            BinQty = bin.BinQty,
                            EnterOnStockDate = bin.EnterOnStockDate
                        };
                        newBin.Batches.Add(be);
                        list.Add(newBin);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Walks availableBatches in list order, taking stock until qty is covered, and returns new
        /// BatchElem picks. The source batches and bins are decremented by what was taken. If stock
        /// runs short, the picks total less than qty and no error is raised. A qty of zero or less
        /// returns an empty list.
        /// </summary>
        private List<BatchElem> GetBatchesQueue(List<BatchElem> availableBatches, double qty, string itemBinCode)
        {
            // A non-empty itemBinCode limits picking to that one bin in each batch; otherwise any
            // of the batch's bins may be used.
            bool withBins = !string.IsNullOrEmpty(itemBinCode);
            List<BatchElem> result = new List<BatchElem>();
            if (qty <= 0)
            {
                return result;
            }

            foreach (BatchElem batchElem in availableBatches)
            {
                if (batchElem.BatchQty <= 0) continue;

                if (withBins)
                {
                    // Exact, case-sensitive bin match, unlike GetBins; batches not stored in the
                    // bin are skipped.
                    if (!batchElem.Bins.Any(p => p.BinCode.Equals(itemBinCode)))
                    {
                        continue;
                    }
                    var binElem = batchElem.Bins.First(p => p.BinCode.Equals(itemBinCode));

                    // At most the smaller of bin and batch quantity can be taken. Example: bin 4,
                    // batch 10, qty 6 gives gatherQty 4, a pick of 4, qty 2 still needed, bin 0
                    // and batch 6.
                    double gatherQty = binElem.BinQty < batchElem.BatchQty ? binElem.BinQty : batchElem.BatchQty;
                    if (gatherQty <= 0) continue;
                    // Everything available in the bin fits in the remaining need, so all of it is
                    // taken and the loop carries on to the next batch.
                    if (gatherQty <= qty)
                    {
                        // take all from this batch

                        BatchElem newBatchToAdd = new BatchElem()
                        {
                            Batch = batchElem.Batch,
                            BatchQty = gatherQty
                        };
                        newBatchToAdd.Bins.Add(new BinElem()
                        {
                            BinCode = binElem.BinCode,
                            BinQty = gatherQty,
                            BinAbsEntry = binElem.BinAbsEntry,
                            AlternativeSortCode = binElem.AlternativeSortCode,
                            EnterOnStockDate = binElem.EnterOnStockDate
                        });

                        result.Add(newBatchToAdd);

                        qty = qty - gatherQty;
                        binElem.BinQty = binElem.BinQty - gatherQty;
                        batchElem.BatchQty = batchElem.BatchQty - gatherQty;
                    }
                    else
                    {
                        //qty < gatherQty
                        BatchElem newBatchToAdd = new BatchElem()
                        {
                            Batch = batchElem.Batch,
                            BatchQty = qty
                        };
                        newBatchToAdd.Bins.Add(new BinElem()
                        {
                            BinCode = binElem.BinCode,
                            BinQty = qty,
                            BinAbsEntry = binElem.BinAbsEntry,
                            AlternativeSortCode = binElem.AlternativeSortCode,
                            EnterOnStockDate = binElem.EnterOnStockDate
                        });

                        // The bin had more than needed, so only the remainder is taken and qty
                        // drops to 0, which ends the loop below.
                        result.Add(newBatchToAdd);

                        binElem.BinQty = binElem.BinQty - qty;
                        batchElem.BatchQty = batchElem.BatchQty - qty;
                        qty = 0;
                    }
                }
                else
                {
                    // without wms
                    if (batchElem.BatchQty <= qty)
                    {
                        // The whole batch fits, so the pick copies every bin at its full quantity,
                        // and the source bins and batch are set to zero.
                        BatchElem newBatchToAdd = new BatchElem()
                        {
                            Batch = batchElem.Batch,
                            BatchQty = batchElem.BatchQty
                        };
                        qty = qty - batchElem.BatchQty;
                        foreach (var bin in batchElem.Bins)
                        {
                            newBatchToAdd.Bins.Add(new BinElem()
                            {
                                BinCode = bin.BinCode,
                                BinQty = bin.BinQty,
                                BinAbsEntry = bin.BinAbsEntry,
                                AlternativeSortCode = bin.AlternativeSortCode,
                                EnterOnStockDate = bin.EnterOnStockDate
                            });
                            bin.BinQty = 0;
                        }
                        result.Add(newBatchToAdd);
                        batchElem.BatchQty = 0;
                    }
                    else
                    {
                        //batchElem.BatchQty > qty
                        BatchElem newBatchToAdd = new BatchElem()
                        {
                            Batch = batchElem.Batch,
                            BatchQty = qty
                        };
                        // Only part of the batch is needed; its bins are consumed in list order
                        // until the remainder is met. Example: qty 7 with bins X (3) and Y (7)
                        // takes X 3, then Y 4, leaving Y 3 and the batch at 3.
                        batchElem.BatchQty -= qty;
                        foreach (var bin in batchElem.Bins)
                        {
                            if (bin.BinQty >= qty)
                            {
                                newBatchToAdd.Bins.Add(new BinElem()
                                {
                                    BinCode = bin.BinCode,
                                    BinQty = qty,
                                    BinAbsEntry = bin.BinAbsEntry,
                                    AlternativeSortCode = bin.AlternativeSortCode,
                                    EnterOnStockDate = bin.EnterOnStockDate
                                });
                                bin.BinQty = bin.BinQty - qty;
                                qty = 0;
                            }
                            else
                            {
                                newBatchToAdd.Bins.Add(new BinElem()
                                {
                                    BinCode = bin.BinCode,
                                    BinQty = bin.BinQty,
                                    BinAbsEntry = bin.BinAbsEntry,
                                    AlternativeSortCode = bin.AlternativeSortCode,
                                    EnterOnStockDate = bin.EnterOnStockDate
                                });
                                qty = qty - bin.BinQty;
                                bin.BinQty = 0;
                            }

                            if (qty == 0) break;
                        }
                        result.Add(newBatchToAdd);
                        // The batch held more than the remainder, so the need counts as fully met.
                        qty = 0;
                    }
                }

                // Stop as soon as the requested quantity is covered.
                if (qty <= 0) break;
            }
            return result;
        }

        /// <summary>
        /// Returns the cached order for docentry. Otherwise it creates one through the factory,
        /// loads it by key, copies this action's DisableSynchronization onto it and caches it, so
        /// changes made through one call are seen by later calls.
        /// </summary>
        internal Documents.ManufacturingOrder.IManufacturingOrder GetMor(int docentry)
        {
            if (morslist.ContainsKey(docentry))
            {
                return morslist[docentry];
            }
            var newMor = ((IManufacturingOrder)UdoFactoryClass.CreateDocument(this.Token, Core.ObjectTypes.ManufacturingOrder));
            newMor.GetByKey(docentry.ToString());
            (newMor as Documents.ManufacturingOrder.ManufacturingOrder).DisableSynchronization = DisableSynchronization;
            morslist.Add(docentry, newMor);
            return newMor;
        }

        /// <summary>
        /// True only when the company setting ContInvnt is exactly "Y"; this check is
        /// case-sensitive, unlike the UseProdPL check below.
        /// </summary>
        private bool UseContiniousStock()
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "ContInvnt") == "Y";
        }
        /// <summary>
        /// For each line with a positive LineValue, adds a debit to the line's WIPP account and a
        /// matching credit to the offset account, each naming the other as contra account, so every
        /// pair balances. Returns the unsaved entry for the caller to add. If no line qualifies, no
        /// lines are added.
        /// </summary>
        private SAPbobsCOM.JournalEntries CreateNonStockJournal(ref List<NonStockJournalLine> lines)
        {
            // When UseProdPL is "Y" (case-insensitive), the offset account comes from the advanced
            // WIP account picker; otherwise the line's own ExP account is used.
            bool useProductionBasedWipAccountPicker = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

            var IsBranchEnabled = ItemUtils.BrancheEnabled(Token);
            SAPbobsCOM.JournalEntries jeIssue = (SAPbobsCOM.JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
            SAPbobsCOM.JournalEntries_Lines lineIssue = jeIssue.Lines;

            string offsetAccount = "";
            // Lines with zero or negative value produce no journal lines.
            foreach (NonStockJournalLine line in lines.Where(p => p.LineValue > 0))
            {
                if (useProductionBasedWipAccountPicker)
                {
                    offsetAccount = AccountPickerAdvanced.GetOffsetWIPPLAccount(line.ParentItemCode, line.ParentWhsCode, line.ItemCode, line.WhsCode, this.DocDate, this.Token, null);
                }
                else
                {
                    offsetAccount = line.ExP;
                }
                lineIssue.AccountCode = line.WIPP;
                string acctType = ItemUtils.GetAcctType(Token, lineIssue.AccountCode);
                lineIssue.ContraAccount = offsetAccount;
                lineIssue.Debit = line.LineValue;
                lineIssue.Credit = 0;
                // Costing codes are only set when the account type is not "N", and empty codes are
                // never written.
                if (acctType != "N")
                {
                    if (!String.IsNullOrEmpty(line.CostingCode)) { lineIssue.CostingCode = line.CostingCode; }
                    if (!String.IsNullOrEmpty(line.CostingCode2)) { lineIssue.CostingCode2 = line.CostingCode2; }
                    if (!String.IsNullOrEmpty(line.CostingCode3)) { lineIssue.CostingCode3 = line.CostingCode3; }
                    if (!String.IsNullOrEmpty(line.CostingCode4)) { lineIssue.CostingCode4 = line.CostingCode4; }
                    if (!String.IsNullOrEmpty(line.CostingCode5)) { lineIssue.CostingCode5 = line.CostingCode5; }
                }
                if (!String.IsNullOrEmpty(line.Project)) { lineIssue.ProjectCode = line.Project; }
                lineIssue.LineMemo = line.ItemCode;
                lineIssue.UserFields.Fields.Item("U_LineNumRef").Value = line.LineNum;
                lineIssue.UserFields.Fields.Item("U_MOREntry").Value = line.MorDocEntry;
                lineIssue.UserFields.Fields.Item("U_MORDocNum").Value = line.MorDocNum;
                lineIssue.UserFields.Fields.Item("U_Qty").Value = line.Quantity;

                // U_BaseType is always "-1"; the source document's type, entry and line go into
                // the U_Related fields instead.
                lineIssue.UserFields.Fields.Item("U_BaseType").Value = "-1";
                lineIssue.UserFields.Fields.Item("U_RelatedType").Value = line.BaseType;
                lineIssue.UserFields.Fields.Item("U_RelatedEntry").Value = line.BaseEntry;
                lineIssue.UserFields.Fields.Item("U_RelatedLine").Value = line.BaseLine;
                lineIssue.Reference2 = line.MorDocNum.ToString();

                if (IsBranchEnabled)
                {
                    // With branches enabled, the branch is looked up from the line's manufacturing
                    // order, once for each side of the pair.
                    lineIssue.BPLID = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, line.MorDocEntry);
                }
                lineIssue.VatDate = this.DocDate;
                // Add commits the debit side and moves to a new line, so the credit side below is
                // written on its own line.
                lineIssue.Add();

                // Mirror of the debit side: same amount and tags, with the account and contra
                // account swapped.
                lineIssue.AccountCode = offsetAccount;
                string acctType1 = ItemUtils.GetAcctType(Token, lineIssue.AccountCode);
                lineIssue.ContraAccount = line.WIPP;
                lineIssue.Credit = line.LineValue;
                lineIssue.Debit = 0;
                if (acctType1 != "N")
                {
                    if (!String.IsNullOrEmpty(line.CostingCode)) { lineIssue.CostingCode = line.CostingCode; }
                    if (!String.IsNullOrEmpty(line.CostingCode2)) { lineIssue.CostingCode2 = line.CostingCode2; }
                    if (!String.IsNullOrEmpty(line.CostingCode3)) { lineIssue.CostingCode3 = line.CostingCode3; }
                    if (!String.IsNullOrEmpty(line.CostingCode4)) { lineIssue.CostingCode4 = line.CostingCode4; }
                    if (!String.IsNullOrEmpty(line.CostingCode5)) { lineIssue.CostingCode5 = line.CostingCode5; }
                }
                if (!String.IsNullOrEmpty(line.Project)) { lineIssue.ProjectCode = line.Project; }
                lineIssue.LineMemo = line.ItemCode;
                lineIssue.UserFields.Fields.Item("U_LineNumRef").Value = line.LineNum;
                lineIssue.UserFields.Fields.Item("U_MOREntry").Value = line.MorDocEntry;
                lineIssue.UserFields.Fields.Item("U_MORDocNum").Value = line.MorDocNum;
                lineIssue.UserFields.Fields.Item("U_Qty").Value = line.Quantity;

                lineIssue.UserFields.Fields.Item("U_BaseType").Value = "-1";
                lineIssue.UserFields.Fields.Item("U_RelatedType").Value = line.BaseType;
                lineIssue.UserFields.Fields.Item("U_RelatedEntry").Value = line.BaseEntry;
                lineIssue.UserFields.Fields.Item("U_RelatedLine").Value = line.BaseLine;
                lineIssue.Reference2 = line.MorDocNum.ToString();

                if (IsBranchEnabled)
                {
                    lineIssue.BPLID = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, line.MorDocEntry);
                }
                lineIssue.VatDate = this.DocDate;
                lineIssue.Add();
            }
            return jeIssue;
        }
        /// <summary>
        /// Runs the system query for createdBy and transType and maps each DocLineNum to its
        /// TransValue. An empty result gives an empty dictionary, and a repeated DocLineNum makes
        /// Dictionary.Add throw. The recordset is disposed on return.
        /// </summary>
        private Dictionary<int, double> GetTransValueFromOINM(string transType, int createdBy, int docLineNum)
        {
            Dictionary<int, double> result = new Dictionary<int, double>();
            using (CTRecordset rs = Query.SystemQueries.GetTransValueFormOITM(Token, createdBy, transType))
            {
                if (rs.RecordCount > 0)
                {
                    rs.MoveFirst();
                    while (!rs.EoF)
                    {
                        // TransValue is converted with the invariant culture, so the decimal
                        // separator does not depend on the machine's locale.
                        result.Add(System.Convert.ToInt32(rs.Fields.Item("DocLineNum").Value), Convert.ToDouble(rs.Fields.Item("TransValue").Value, System.Globalization.CultureInfo.InvariantCulture));
                        rs.MoveNext();
                    }
                }
                return result;
            }
        }
    }
}
