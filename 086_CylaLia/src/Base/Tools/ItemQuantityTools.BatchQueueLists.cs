/*
 * Builds the list of an item's batches in a warehouse that are still free to queue, by netting
 * each batch's allocated quantity against its on-hand stock. One variant works per bin location,
 * including the given storage units, and the other works on whole-warehouse batch totals. Both
 * change and return the list that holds the stock quantities, and drop entries left at zero or
 * below.
 */
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            public List<SimpleBusinessItem> PreparelistBatchQueueWhsWithBinIncludeSUBatches(TransactionWMS transactionWMS, WMSConnection conn, string itemCode, string whsCode, List<string> suCodes)
            {
                List<SimpleBusinessItem> listreturnBatchesWithBin = GetListBatchWithAllocatedQty(transactionWMS, conn, itemCode, whsCode);
                List<SimpleBusinessItem> batchQtyBin = GetListBatchWithLocationQtyIncludingSU(conn, itemCode, whsCode, suCodes);
                foreach (var itm in listreturnBatchesWithBin)
                {
                    // The batch total is summed over every location row with the same AbsEntry,
                    // while the cap below is applied to rows matched by DistNumber.
                    var batchBinList = batchQtyBin.Where(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]);
                    var batchBinQty = batchBinList.Sum(pr => (double)pr.Header["OnHandQty"]);
                    double allocqty = itm.Header["AllocQty"];
                    var difference = batchBinQty - allocqty;
                    foreach (var bin in batchQtyBin.Where(prp => prp.Header["DistNumber"] == itm.Header["DistNumber"]))
                    {
                        // Each row is capped on its own, not shared out: rows of 6 and 4 with an
                        // allocation of 7 give a difference of 3, so both rows become 3.
                        if (bin.Header["OnHandQty"] > difference)
                        {
                            bin.Header["OnHandQty"] = difference;
                        }
                    }
                }
                // A negative difference pushes every matched row below zero, so the whole batch is
                // removed here.
                batchQtyBin.RemoveAll(prp => prp.Header["OnHandQty"] <= 0);
                return batchQtyBin;
            }
            public List<SimpleBusinessItem> PreparelistBatchQueueWhs(TransactionWMS transactionWMS, WMSConnection conn, string itemCode, string whsCode)
            {
                List<SimpleBusinessItem> listreturnBatches = GetListBatchWithAllocatedQty(transactionWMS, conn, itemCode, whsCode);
                List<SimpleBusinessItem> batchQty = GetListBatchWithQtyFromWhs(conn, itemCode, whsCode);
                // Allocations for batches with no stock row in the warehouse are ignored.
                foreach (var itm in listreturnBatches.Where(prp => batchQty.Any(pr => pr.Header["AbsEntry"] == prp.Header["AbsEntry"])))
                {
                    double allocqty = itm.Header["AllocQty"];
                    var batch = batchQty.FirstOrDefault(prp => prp.Header["AbsEntry"] == itm.Header["AbsEntry"]);
                    if (batch != null)
                    {
                        var bhr = batch.Header;
                        // For example, on-hand 10 and allocated 4 leave 6, while allocated 12
                        // leaves -2 and the batch is removed.
                        bhr["OnHandQty"] -= allocqty;
                        if (bhr["OnHandQty"] <= 0)
                            batchQty.Remove(batch);
                    }
                }
                return batchQty;
            }
        }
    }
}
