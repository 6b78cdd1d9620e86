/*
 * Works out how much of one batch of an item is still free, either in one bin or across a
 * warehouse. Each method fetches stock and allocation figures through the connection and
 * transaction first, then subtracts them in a fixed order. Nothing is clamped, so a result can be
 * zero or negative. The last method caps each batch location's on-hand figure by what remains
 * after allocation.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            /// <summary>
            /// Allocation is first covered by stock in other bins, and only the uncovered part is
            /// charged to this bin. Example: allocated 10, other bins 4, bin 20 gives 20 - 6 = 14,
            /// then minus the PF amount.
            /// </summary>
            public double GetRealAvailableQtyForBatchAndBin(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int binAbsEntry, int baseDocEntry = -1, bool excludeSU = true, bool useBatchAllocated = true, int excludedBaseDocEntry = -1,string excludedBaseDocType = "", bool useOtherBins = true)
            {
                var BatchAllocated = GetBatchAllocatedQty(transaction, conn, itemCode, distNumber, whsCode, excludedBaseDocEntry, excludedBaseDocType);
                var batchAllocatedInPF = GetBatchAllocatedQtyOnPFPickOrder(transaction, conn, itemCode, distNumber, whsCode, binAbsEntry);
                var batchQtyForBin = GetBatchQtyForBin(conn, itemCode, distNumber, whsCode, binAbsEntry, excludeSU);
                var batchQtyOtherThanBin = GetBatchQtyOtherThanBin(conn, itemCode, distNumber, whsCode, binAbsEntry);

                // When other bins hold at least the allocated amount, or useOtherBins is false,
                // the bin is reduced instead by its pick-and-release figure for baseDocEntry, and
                // only when useBatchAllocated is true.
                if (useOtherBins && batchQtyOtherThanBin < BatchAllocated)
                {
                    // When useBatchAllocated is false, this branch leaves the bin untouched.
                    batchQtyForBin -= useBatchAllocated ? BatchAllocated - batchQtyOtherThanBin : 0;
                } else if (useBatchAllocated)
                {
                    batchQtyForBin -= GetBatchQtyPickAndRelForBin(conn, itemCode, distNumber, binAbsEntry, baseDocEntry);
                }
                
                // The PF amount comes off on every path, whatever the flags.
                batchQtyForBin -= batchAllocatedInPF;
                return batchQtyForBin;
            }
            public double GetRealAvailableQtyForBatchAndBinAllocated(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int binAbsEntry, int baseDocEntry = -1, bool excludeSU = true, bool useBatchAllocated = true, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                // Only the bin's stock and its pick-and-release figure, taken with -1 as document
                // entry, decide this result.
                var batchPickAndRel = GetBatchQtyPickAndRelForBin(conn, itemCode, distNumber, binAbsEntry, -1);
                var batchQtyForBin = GetBatchQtyForBin(conn, itemCode, distNumber, whsCode, binAbsEntry, excludeSU) - batchPickAndRel;

                return batchQtyForBin;

            }

            public double GetRealAvailableQtyForBatchAndBinWithSU(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int binAbsEntry)
            {
                // These are the steps of GetRealAvailableQtyForBatchAndBin with both flags on and
                // no excluded document, except that bin stock is read with false for the SU flag.
                var BatchAllocated = GetBatchAllocatedQty(transaction, conn, itemCode, distNumber, whsCode, -1, "");
                var batchAllocatedInPF = GetBatchAllocatedQtyOnPFPickOrder(transaction, conn, itemCode, distNumber, whsCode, binAbsEntry);
                var batchQtyForBin = GetBatchQtyForBin(conn, itemCode, distNumber, whsCode, binAbsEntry, false);
                var batchQtyOtherThanBin = GetBatchQtyOtherThanBin(conn, itemCode, distNumber, whsCode, binAbsEntry);

                if (batchQtyOtherThanBin < BatchAllocated)
                {
                    batchQtyForBin -= (BatchAllocated - batchQtyOtherThanBin);
                } else
                {
                    batchQtyForBin -= GetBatchQtyPickAndRelForBin(conn, itemCode, distNumber, binAbsEntry, -1);
                }

                batchQtyForBin -= batchAllocatedInPF;
                return batchQtyForBin;

            }
            public double GetRealAvailableQtyForBatchAndWhs(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                var BatchAllocated = GetBatchAllocatedQty(transaction, conn, itemCode, distNumber, whsCode, excludedBaseDocEntry, excludedBaseDocType);
                var batchAllocatedInPF = GetBatchAllocatedQtyOnPFPickOrder(transaction, conn, itemCode, distNumber, whsCode);
                var batchQtyForWhs = GetBatchQtyForWhs(conn, itemCode, distNumber, whsCode, true);

                // With no bin split, the whole allocation and PF amount come off warehouse stock.
                // Example: stock 50, allocated 12, PF 3 gives 35.
                batchQtyForWhs -= (BatchAllocated + batchAllocatedInPF);
                return batchQtyForWhs;
            }

            public double GetRealAvailableQtyForBatchAndWhsWithSU(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode)
            {
                var BatchAllocated = GetBatchAllocatedQty(transaction, conn, itemCode, distNumber, whsCode, -1, "");
                var batchAllocatedInPF = GetBatchAllocatedQtyOnPFPickOrder(transaction, conn, itemCode, distNumber, whsCode);
                // Same as GetRealAvailableQtyForBatchAndWhs with no excluded document, except
                // stock is read with false for the SU flag.
                var batchQtyForWhs = GetBatchQtyForWhs(conn, itemCode, distNumber, whsCode, false);
                batchQtyForWhs -= (BatchAllocated + batchAllocatedInPF);
                return batchQtyForWhs;
            }

            public List<SimpleBusinessItem> PreparelistBatchQueueWhsWithBin(TransactionWMS transactionWMS, WMSConnection conn, string itemCode, string whsCode)
            {

                var listBIT = GetListBatchWithAllocatedQty(transactionWMS, conn, itemCode, whsCode, -1, "");
                var listBOLQ = GetListBatchWithLocationQty(conn, itemCode, whsCode);
                foreach (var itm in listBIT)
                {
                    // Example: AbsEntry-matched locations of 8 and 5 with AllocQty 10 leave 3, so
                    // each of them is cut to 3.
                    var totalOHQ = listBOLQ.Where(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]).Sum(pr => (double)pr.Header["OnHandQty"]);
                    double allocatedTransactionQty = itm.Header["AllocQty"];
                    var sumQty = totalOHQ - allocatedTransactionQty;
                    foreach (var batchLocation in listBOLQ.Where(prp => prp.Header["DistNumber"] == itm.Header["DistNumber"]))
                    {
                        // Each location is capped rather than reduced, so capped values can sum to
                        // more than the remainder. A negative remainder turns matching locations
                        // negative.
                        if (batchLocation.Header["OnHandQty"] > sumQty)
                            batchLocation.Header["OnHandQty"] = sumQty;
                    }
                }
                // This runs only after every batch is capped, so it drops both locations emptied
                // by the cap and any already at or below zero. The edited list itself is returned.
                listBOLQ.RemoveAll(prp => prp.Header["OnHandQty"] <= 0);
                return listBOLQ;
            }
        }
    }
}
