/*
 * Helpers that find free stock for an item in a warehouse, by the item's management type (none,
 * batch or serial), and that track how much of each item has already been taken. Free serials and
 * batches are loaded once per item-and-warehouse pair, and later calls draw on those cached lists.
 * Because the caches and the used-quantity totals live on the instance, a second request for the
 * same item sees stock already handed out, not a fresh database read. GetFreeStockQuantity ties
 * these together, routing to a batch list or to a summed query depending on the management type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Enumerators;
using Query = CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using XCBase = CylaLia.Core.DI.Database;
using XUtilsBase = CylaLia.Core.DI.Tools;
namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        #region Properties

        private IEnumerable<int> LineReferences;
        private List<ReevaluationInformations> reevalInformation;
        private IPickReceipt pickReceipt; 
        /// <summary>
        /// A null or empty set of line references means the whole pick receipt is taken. Any listed
        /// reference narrows it to those lines.
        /// </summary>
        private bool ReceiptWholePick { get { return LineReferences == null || !LineReferences.Any(); } }

        public bool DisableSynchronization { get; set; }
        #endregion

        #region Private Methods      

        /// <summary>
        /// Items never passed to SetUsedQuantity count as zero used. The total is keyed by item
        /// code alone, so it is shared across warehouses.
        /// </summary>
        private decimal GetUsedQuantity(string itemcode)
        {
            if (usedItemQuantity.ContainsKey(itemcode))
            {
                return usedItemQuantity[itemcode];
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Adds to the running total rather than replacing it. Calls with 2 and then 3 for one item
        /// leave 5.
        /// </summary>
        private void SetUsedQuantity(string itemcode, decimal quantity)
        {
            if (usedItemQuantity.ContainsKey(itemcode))
            {
                usedItemQuantity[itemcode] += quantity;
                return;
            }
            usedItemQuantity.Add(itemcode, quantity);
        }

        /// <summary>
        /// The first call for an item and warehouse loads every free serial in the warehouse, returns
        /// the first ones and caches the rest under the item code and warehouse. Later calls for the
        /// same item and warehouse serve from that cache.
        /// </summary>
        private List<int> GetFreeSerias(string itemcode, string whscode, double qty)
        {
            if (BackflushSerials.ContainsKey(itemcode + "|" + whscode) == false)
            {
                List<int> retVal = new List<int>();
                List<int> keepSerias = new List<int>();
                using (CTRecordset rs = Query.SystemQueries.GetFreeSerialItems(Token, itemcode, whscode))
                {
                    rs.MoveFirst();
                    // Each record takes one unit from qty. With qty 2.5 and five serials, the
                    // first two records leave 1.5 and 0.5 and are returned. The next leaves -0.5,
                    // so it and the rest are kept, and only the whole part of qty is handed out.
                    for (int i = 0, iCount = rs.RecordCount; i < iCount; i++)
                    {
                        int sysnumber = rs.Fields.Item("SysNumber").Value;
                        qty--;
                        if (qty < 0)
                        {
                            keepSerias.Add(sysnumber);
                        }
                        else
                        {
                            retVal.Add(sysnumber);
                        }
                        rs.MoveNext();
                    }
                }
                // Only the leftover serials are cached; the returned ones are not stored, so later
                // calls cannot hand them out again.
                BackflushSerials.Add(itemcode + "|" + whscode, keepSerias);
                return retVal;
            }
            else
            {
                List<int> serials = BackflushSerials[itemcode + "|" + whscode];
                // The cast truncates qty as the first branch effectively does. If fewer serials
                // remain cached than requested, List.CopyTo throws instead of returning a short
                // list.
                int[] intRt = new int[(int)qty];
                serials.CopyTo(0, intRt, 0, (int)qty);
                // Removing the served serials from the front keeps the cache as the pool still
                // free for later lines of this item and warehouse.
                serials.RemoveRange(0, (int)qty);
                BackflushSerials[itemcode + "|" + whscode] = serials;
                return new List<int>(intRt);
            }
        }

        private List<BatchElem> GetAvailableBatches(string itemcode, string whscode, string revision)
        {
            // The revision is not part of the cache key, so the first revision asked for an item
            // and warehouse decides the list returned for every later call.
            if (BackflushBatches.ContainsKey(itemcode + "|" + whscode) == false)
            {
                List<BatchElem> batches = new List<BatchElem>();
                CTRecordset rs = null;
                try
                {
                    var batctQueueType = CylaLia.ProcessForce.API.Tools.ItemUtils.GetBatchQueueType(Token, itemcode);
                    // The batch queue type picks the query, and the query's row order becomes the
                    // order of the batch list. That order is the order in which batches are
                    // offered.
                    switch (batctQueueType)
                    {
                        case BatchQueueType.FIFO:
                            rs = Query.SystemQueries.GetFreeBatchItems(Token, itemcode, whscode, revision);
                            break;
                        case BatchQueueType.FEFO: // when batch has queue type FEFO, it will backflushed in FEFO order
                            rs = Query.SystemQueries.GetBatchesInFEFOOrder(Token, itemcode, whscode, revision);
                            break;
                        case BatchQueueType.FMFO: // when batch has queue type FMFO, it will backflushed in FMFO order
                            rs = Query.SystemQueries.GetBatchesInFMFOOrder(Token, itemcode, whscode, revision);
                            break;
                    }

                    rs.MoveFirst();
                    // Rows are merged by batch number, ignoring case. The first row for a batch
                    // creates it and fixes its BatchQty. Every row with a non-empty bin code and a
                    // positive bin quantity adds one bin to that batch.
                    for (int i = 0, iCount = rs.RecordCount; i < iCount; i++)
                    {
                        string DistNumber = rs.Fields.Item("DistNumber").Value;
                        dynamic BatchQty = rs.Fields.Item("Qty").Value;

                        string BinCode = rs.Fields.Item("BinCode").Value;
                        dynamic BinQty = rs.Fields.Item("BinQty").Value;
                        dynamic BinAbsEntry = rs.Fields.Item("BinAbsEntry").Value;
                        string altSortCode = rs.Fields.Item("AltSortCod").Value;
                        DateTime docDate = rs.Fields.Item("DocDate").Value;

                        if (batches.Any(p => p.Batch.Equals(DistNumber, StringComparison.InvariantCultureIgnoreCase)) == false)
                        {
                            BatchElem batch = new BatchElem() { Batch = DistNumber, BatchQty = BatchQty };
                            if (String.IsNullOrEmpty(BinCode) == false && BinQty > 0)
                            {
                                List<BinElem> bins = batch.Bins;
                                BinElem bin = new BinElem()
                                {
                                    BinAbsEntry = BinAbsEntry,
                                    BinCode = BinCode,
                                    BinQty = BinQty,
                                    AlternativeSortCode = altSortCode,
                                    EnterOnStockDate = docDate
                                };
                                bins.Add(bin);
                            }
                            batches.Add(batch);
                        }
                        else
                        {
                            // For a batch already seen, only the bin is added; the row's batch
                            // quantity is not added again.
                            if (String.IsNullOrEmpty(BinCode) == false && BinQty > 0)
                            {
                                BatchElem batch = batches.First(p => p.Batch.Equals(DistNumber, StringComparison.InvariantCultureIgnoreCase));
                                List<BinElem> bins = batch.Bins;
                                BinElem bin = new BinElem()
                                {
                                    BinAbsEntry = BinAbsEntry,
                                    BinCode = BinCode,
                                    BinQty = BinQty,
                                    AlternativeSortCode = altSortCode,
                                    EnterOnStockDate = docDate
                                };
                                bins.Add(bin);
                            }
                        }

                        rs.MoveNext();
                    }
                    // The cache is only filled if every row was read, because an exception skips
                    // this line while the finally block still releases the recordset.
                    BackflushBatches.Add(itemcode + "|" + whscode, batches);
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.CleanMemory();
                    }
                }

            }
            // The same list instance is returned each time, so changes a caller makes to it are
            // seen by later calls for this key.
            return BackflushBatches[itemcode + "|" + whscode];
        }

        private decimal GetFreeStockQuantity(string itemcode, string whscode, string revision, string binCode, out string mngtype)
        {
            // The management type is returned through the out parameter even when the quantity
            // comes back as zero.
            mngtype = ItemUtils.GetItemManageType(Token, itemcode);
            CTRecordset rs = null;
            try
            {
                
                switch (mngtype)
                {
                    case "N":
                    case "None":
                        rs = Query.SystemQueries.GetSumFreeItems(Token, itemcode, whscode);
                        break;
                    case "B":
                    case "BatchNumbers":
                        var batches = GetAvailableBatches(itemcode, whscode, revision);
                        // For batch items the result comes from the cached batch list and returns
                        // early, so the used quantity is not subtracted. Here rs stays null and
                        // the finally block has nothing to clean up.
                        if (batches == null || !batches.Any())
                        {
                            return 0;
                        }
                        if (String.IsNullOrEmpty(binCode))
                        {
                            // With no bin code, the result is the sum of the batch quantities, for
                            // example batches of 4 and 6 give 10.
                            return batches.Sum(p => (decimal)p.BatchQty);
                        }
                        // Bin codes are compared with ==, which is exact and case-sensitive,
                        // unlike the batch-number match above.
                        var ibins = batches.SelectMany(p => p.Bins.Where(t => t.BinCode == binCode));
                        if (ibins == null || !ibins.Any())
                        {
                            return 0;
                        }
                        return ibins.Sum(p => (decimal)p.BinQty);
                    case "S":
                    case "SerialNumbers":
                        rs = Query.SystemQueries.GetSumFreeSerialItems(Token, itemcode, whscode);
                        break;
                }
                // An empty result counts as no free stock, not as a negative figure after the used
                // quantity is subtracted.
                if (rs.RecordCount == 0)
                {
                    return 0;
                }
                // The first column holds the free total, and what this instance has already used
                // is taken off it. A free total of 10 with 3 already used gives 7.
                return (decimal)rs.Fields.Item(0).Value - GetUsedQuantity(itemcode);
            }
            finally
            {
                if (rs != null) rs.CleanMemory();
            }
        }
        #endregion
    }
}
