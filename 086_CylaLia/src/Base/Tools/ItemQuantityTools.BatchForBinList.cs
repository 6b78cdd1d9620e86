/*
 * Cuts each batch's on-hand quantity in a bin list down to what this bin really has free once
 * allocations and pick quantities are taken off, and drops batches that end at zero or below.
 * Allocated quantities for the item across the warehouse are matched to the list by AbsEntry. For
 * each match, the stock of the same batch held outside the bin is weighed against the allocation
 * to decide how much of that allocation falls on this bin. Surviving batches get the adjusted
 * figure copied into their quantity fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.Extensions;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            public  void PrepareListBatchForBinRealAvailableQty(TransactionWMS transaction, WMSConnection conn, List<SimpleBusinessItem> listBatchForBin, string itemCode, string whsCode, int binAbs, BusinessItem value = null, int excludedBaseDocEntry = -1, string excludedBaseDocType = "", ItemDetailsBatchWorkflowEnum itemDetailsBatchWorkflowEnum = 0)
            {
                var batchWithAllocatedQty = GetListBatchWithAllocatedQty(transaction, conn, itemCode, whsCode, excludedBaseDocEntry, excludedBaseDocType);
                var batchWithPickAndRell = GetListBatchWithPickAndRellQty(conn, itemCode, binAbs);
                var batchWithOtherThenBin = GetListBatchWithQtyOtherThanBin(conn, itemCode, whsCode, binAbs);
                // Only allocations for batches already in the list are handled; AbsEntry is the
                // key used to match entries across all three lookups.
                var itemToAdd = batchWithAllocatedQty.Where(prp => listBatchForBin.Any(pr => pr.Header["AbsEntry"] == prp.Header["AbsEntry"]));
                // These are the fields that receive the final on-hand value for each batch that
                // survives.
                var qtyFieldsName = ItemQuantityTools.ListFieldsNameToChangeQty(listBatchForBin);
                foreach (var itm in itemToAdd)
                {
                    double allocateQty = itm.Header["AllocQty"];

                    // Stock of this batch in the warehouse's other bins; it stays 0 when no other
                    // bin holds the batch, so the whole allocation then falls on this bin.
                    var onHandQty = 0.0;
                    var itemExist = batchWithOtherThenBin.FirstOrDefault(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]);
                    if (itemExist != null)
                    {
                        onHandQty = itemExist.Header["OnHandQty"];
                    }

                    var batch = listBatchForBin.FirstOrDefault(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]);
                    if (batch != null)
                    {
                        double sum = 0;
                        // For labor transactions, this is the quantity this document has already
                        // selected from license plates in this bin for the batch; it is added back
                        // after the deductions below.
                        if (transaction == TransactionWMS.LaborTransaction && value != null)
                            sum = value.LicensePlates.Where(whs => whs["BinAbs"] == binAbs)
                                .SelectMany(w => w.Childs)
                                .SelectMany(e => e.Properties)
                                .Where(w => w.GetValue<string>("ManageType").EqualsICIC("B") &&
                                    w.GetValue<string>("ItemCode").EqualsICIC(itemCode) &&
                                    w.GetValue<string>("DistNumber").EqualsICIC(batch.Header.GetValue<string>("DistNumber")))
                                .Sum(it => it.GetValue<double>("SelectedQty"));
                        // Production documents charge the full allocation to the bin without
                        // checking other bins, except a receipt that creates a new batch, whose
                        // quantity is recomputed by Manager instead.
                        if (transaction == TransactionWMS.ProductionIssue || transaction == TransactionWMS.ProductionReceipt)
                        {
                            if ((transaction == TransactionWMS.ProductionReceipt) && (itemDetailsBatchWorkflowEnum == ItemDetailsBatchWorkflowEnum.CreateNewBatch))
                            {
                                var distNumber = batch.Header.GetValue<string>("DistNumber");
                                batch.Header["OnHandQty"] = Manager.GetRealAvailableQtyForBatchAndBinAllocated(transaction, conn, itemCode, distNumber, whsCode, binAbs);
                            }
                            else
                                batch.Header["OnHandQty"] -= allocateQty;
                        }
                        else if (onHandQty < allocateQty)
                        {
                            // Shortfall case: other bins cannot cover the allocation, so the rest
                            // comes from this bin. Example: 10 allocated, 4 elsewhere and 3 on
                            // this document's sub-lines for the bin and batch gives 10 - 3 - 4 = 3
                            // deducted; with no document lines, 10 - 4 = 6 is deducted.
                            double sumOnDocLine = 0;
                            bool subtractedByDocLine = false;
                            if ((allocateQty != 0) && (value != null)) {
                                if (value.Childs?.Count > 0)
                                {
                                    // For production receipts sumOnDocLine stays 0, so the whole
                                    // shortfall is charged to the bin.
                                    if (transaction != TransactionWMS.ProductionReceipt)
                                    {
                                        // Only the first child's lines for this item are read;
                                        // their sub-lines for this bin (BinAbs defaults to -1 when
                                        // missing) and this batch are summed.
                                        sumOnDocLine = value.Childs[0].Properties.Where(pr => pr.GetValue<string>("ItemCode").Equals(itemCode,System.StringComparison.InvariantCultureIgnoreCase))
                                                        .ToList()
                                                        .SelectMany(pr => pr.SubLines)
                                                        .Where(k => k.GetValue<int>("BinAbs", -1) == binAbs &&
                                                            k.GetValue<string>("DistNumber").EqualsICIC(batch.Header.GetValue<string>("DistNumber")))
                                                        .Sum(k => k.GetValue<double>("Quantity"));                                     
                                    }
                                    // With document lines present, the quantity on this document's
                                    // sub-lines for the same bin and batch is taken out of the
                                    // shortfall, since it is already counted there.
                                    batch.Header["OnHandQty"] -= (allocateQty - sumOnDocLine - onHandQty);
                                    subtractedByDocLine = true;
                                }
                            }

                            // Reached when there is no document, no child lines or a zero
                            // allocation.
                            if (!subtractedByDocLine)
                                batch.Header["OnHandQty"] -= (allocateQty - onHandQty);
                        }
                        else
                        {
                            // Other bins cover the allocation, so only this bin's pick and release
                            // quantity for the batch is deducted; a batch with no such entry keeps
                            // its quantity.
                            var pickItem = batchWithPickAndRell.FirstOrDefault(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]);
                            if (pickItem != null)
                            {
                                batch.Header["OnHandQty"] -= pickItem.Header["Quantity"];
                            }
                        }

                        batch.Header["OnHandQty"] += sum;
                        // The caller's list is changed in place: a batch at zero or below is
                        // removed, so later allocations with the same AbsEntry no longer match it.
                        if (batch.Header["OnHandQty"] <= 0)
                            listBatchForBin.Remove(batch);
                        else
                        {
                            foreach (string field in qtyFieldsName)
                            {
                                batch.Header[field] = batch.Header["OnHandQty"];
                            }
                        }
                    }
                }
            }
        }
    }
}
