/*
 * Picks a warehouse bin for an item or batch from the queue-ordered batch rows that the
 * list-building helpers return. It first lowers each row's OnHandQty by the quantity a business
 * item has already claimed, then takes the first row that still has stock. The two
 * GetFirstBinAbsForBatchBasedOnQueueType overloads keep only rows of one batch and turn the chosen
 * bin code into an absolute entry through the connection. GetNextBinForItemWithFIFO subtracts per
 * selected batch rather than per location. GetFirstBinLocBasedOnQueueType returns the first bin
 * code from its list without any adjustment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;

using NLog;

using SimpleBusinessItem = CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            private static Logger _log = LogManager.GetLogger(nameof(ManageBatch));

            public int GetFirstBinAbsForBatchBasedOnQueueType(TransactionWMS transactionWMS, WMSConnection conn,
                string itemCode, string distNumber, string whsCode, CylaLia.WebAPI.Model.BusinessItem.BusinessItem item = null)
            {
                // The filter keeps the helper's order, so the first surviving row is the earliest
                // candidate for this batch number.
                var list = PreparelistBatchQueueWhsWithBin(transactionWMS, conn, itemCode, whsCode)
                    .Where(prp => prp.Header["DistNumber"].Equals(distNumber, StringComparison.InvariantCultureIgnoreCase)).ToList();
                if (list.Count > 0)
                {
                    if (item != null)
                    {
                        // The cast and the [0] index require Childs to be a List<SubBusinessItem>
                        // with at least one entry; otherwise this line throws.
                        var containers = ((List<SubBusinessItem>)item.Childs)[0].Properties;
                        list.ForEach(w =>
                        {
                            //update OnHandQty with selected onHandQty in Existing BusinessItem
                            var props = w.Header;
                            // Example: a row at Loc A-01 with OnHandQty 10, and item containers at
                            // A-01 with quantities 4 and 3, leaves 3 on that row.
                            props["OnHandQty"] -= containers.Where(k => k.GetValue<string>("Location").EqualsICIC(w.Header.GetValue<string>("Loc"))).Sum(s => s.GetValue<double>("Quantity"));
                        });
                    }

                    // When every row is used up, the first row is still taken, so a bin is
                    // returned as long as the batch has any row.
                    var simpleBusinessItem = list.FirstOrDefault(prp => prp.Header["OnHandQty"] > 0);
                    if (simpleBusinessItem == null)
                    {
                        simpleBusinessItem = list.FirstOrDefault();
                    }
                    if (simpleBusinessItem != null)
                    {
                        string binCode = simpleBusinessItem.Header["Loc"];
                        return conn.BinAbsEntry(binCode, whsCode);
                    }
                }

                // Reached only when no row carries the requested batch number.
                return 0;
            }

            public int GetFirstBinAbsForBatchBasedOnQueueType(TransactionWMS transactionWMS, WMSConnection conn, string itemCode, string distNumber, string whsCode,
                CylaLia.WebAPI.Model.BusinessItem.BusinessItem parent, int wmsLineNum)
            {
                var list = PreparelistBatchQueueWhsWithBin(transactionWMS, conn, itemCode, whsCode)
                    .Where(prp => prp.Header["DistNumber"].Equals(distNumber, StringComparison.InvariantCultureIgnoreCase)).ToList();
                if (list.Count > 0)
                {
                    // With a null parent or a negative line number, no quantity is subtracted and
                    // the plain queue order decides.
                    if ((parent != null) && (wmsLineNum >= 0))
                    {
                        var containers = ((List<SubBusinessItem>)parent.Childs)[0].Properties;
                        // The matched container is used only to check that the line exists; the
                        // subtraction below filters the containers again.
                        var item = containers.Where(k => k.GetValue<string>("Line_ID").Equals(wmsLineNum.ToString())).FirstOrDefault();
                        if (item != null)
                        {
                            list.ForEach(w =>
                            {
                                //update OnHandQty with selected onHandQty in Existing BusinessItem
                                var props = w.Header;
                                // Only containers of this WMS line at the row's location count,
                                // and only those whose nuBiO_Quantity is 1 or -1. Example: 8 on
                                // hand, with 5 counted and 2 excluded by that flag, leaves 3.
                                props["OnHandQty"] -= containers.Where(k => k.GetValue<string>("Line_ID").Equals(wmsLineNum.ToString())
                                                    && k.GetValue<string>("Location").EqualsICIC(w.Header.GetValue<string>("Loc"))
                                                    && (k.GetValue<int>("nuBiO_Quantity") == 1 || (k.GetValue<int>("nuBiO_Quantity").Equals(-1))))
                                                    .Sum(s => s.GetValue<double>("Quantity"));
                            });
                        }
                    }
                    var simpleBusinessItem = list.FirstOrDefault(prp => prp.Header["OnHandQty"] > 0);
                    if (simpleBusinessItem == null)
                    {
                        simpleBusinessItem = list.FirstOrDefault();
                    }
                    if (simpleBusinessItem != null)
                    {
                        string binCode = simpleBusinessItem.Header["Loc"];
                        return conn.BinAbsEntry(binCode, whsCode);
                    }
                }

                return 0;
            }

            public string GetFirstBinLocBasedOnQueueType(TransactionWMS transactionWMS, WMSConnection conn,
                string itemCode, string whsCode, bool? stockTransferSkipSAPAllocationQuantity, bool? deliverySkipSAPAllocationQuantity)
            {
                // Any exception from building the list yields an empty string instead of
                // propagating.
                try
                {
                    SimpleBusinessItem item;
                    item = GetListBatchWithLocationQtyFirst(transactionWMS, conn, itemCode, whsCode, stockTransferSkipSAPAllocationQuantity,
                                deliverySkipSAPAllocationQuantity).FirstOrDefault();
                    if (item != null)
                    {
                        // A row without a BinCode is also reported as an empty string.
                        return item.Header.GetValue<string>("BinCode") ?? string.Empty;
                    }

                    return string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            public string GetNextBinForItemWithFIFO(TransactionWMS transactionWMS, WMSConnection conn,
                string itemCode, string whsCode, CylaLia.WebAPI.Model.BusinessItem.BusinessItem bi)
            {
                // The business item's license plate codes are passed so that batches held on those
                // units are included among the candidates.
                var list = PreparelistBatchQueueWhsWithBinIncludeSUBatches(transactionWMS, conn, itemCode, whsCode,
                    bi.LicensePlates.Select(su => su.Header.GetValue<string>("Code")).ToList());
                var selectedBatchesGroup = bi.GetSelectedBatches(itemCode);
                if (list.Count > 0)
                {
                    foreach (var batch in selectedBatchesGroup)
                    {
                        // Only the first row with this batch number is reduced, by the batch's
                        // whole selected quantity. Example: selections of 5 and 2 against a first
                        // row of 6 leave -1, so that row is skipped below.
                        var simpleBusinessItemBatch = list.FirstOrDefault(prp => prp.Header.GetValue<string>("DistNumber").Equals(batch.Key, StringComparison.InvariantCultureIgnoreCase));
                        if (simpleBusinessItemBatch != null)
                        {
                            //update OnHandQty with selected batch OnHandQty in Existing BusinessItem
                            var props = simpleBusinessItemBatch.Header;
                            props["OnHandQty"] -= batch.Sum(b => b.GetValue<double>("Quantity"));
                        }
                    }
                }

                // Unlike the other methods there is no fallback to the first row, so an empty
                // string results when no row has positive stock.
                var simpleBusinessItem = list.FirstOrDefault(i=>i.Header["OnHandQty"] > 0);
                var binCode = simpleBusinessItem?.Header["Loc"];
                return binCode ?? "";
            }
        }
    }
}
