/*
 * Reduces warehouse batch quantities by what is already allocated to documents, optionally
 * ignoring one base document, and edits the passed list in place. Both methods fetch allocations
 * through GetListBatchWithAllocatedQty and get the quantity fields to rewrite from
 * ListFieldsNameToChangeQty. One takes the total allocation off a single item entry. The other
 * works batch by batch and drops batches left with no stock.
 */
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            /// <summary>
            /// For SimpleBusninessItem define what is the details and it's modify RealAvailableQty property for value - AllocQty>0
            /// </summary>
            public void PrepareListForWhsRealAvailableQty(TransactionWMS transactionWMS, WMSConnection conn,
                List<SimpleBusinessItem> listBatchForWhs, string itemCode, string whsCode, BusinessItem value = null, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                // Sums AllocQty over all returned records for the item and warehouse, not per
                // batch; allocations of 3 and 2 give 5.
                var sumAllocQtyForBatch = GetListBatchWithAllocatedQty(transactionWMS, conn, itemCode, whsCode, excludedBaseDocEntry, excludedBaseDocType).Sum(k => (double)k.Header["AllocQty"]);
                // With nothing allocated the list stays untouched.
                if (sumAllocQtyForBatch == 0)
                    return;
                var fieldNames = ListFieldsNameToChangeQty(listBatchForWhs);
                // Only the first entry whose item code matches, ignoring case, is adjusted.
                var businessItem = listBatchForWhs.FirstOrDefault(k => k.Header.GetValue<string>("ItemCode").EqualsICIC(itemCode));
                if (businessItem == null)
                    return;
                // Every quantity field loses the same total; 10 minus 5 leaves 5.
                foreach (var el in fieldNames)
                    businessItem.Header[el] -= sumAllocQtyForBatch;
            }

            /// <summary>
            /// For SimpleBusninessItem define what is the details and it's modify RealAvailableQty property for value - AllocQty>0
            /// </summary>
            public void PrepareListBatchForWhsRealAvailableQty(TransactionWMS transactionWMS, WMSConnection conn,
                List<SimpleBusinessItem> listBatchForWhs, string itemCode, string whsCode, BusinessItem value = null, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                // Records with zero or negative allocation are filtered out so they cannot raise
                // quantities.
                var listBatchWithAllocatedQty = GetListBatchWithAllocatedQty(transactionWMS, conn, itemCode, whsCode, excludedBaseDocEntry, excludedBaseDocType).Where(k => (double)k.Header[BatchSerialProperties.AllocQty] > 0);
                // Entries are removed after the loop, because removing from listBatchForWhs while
                // its Where query is enumerated would throw.
                var listBatchToRemove = new List<SimpleBusinessItem>();
                var fieldNames = ListFieldsNameToChangeQty(listBatchForWhs);
                foreach (var itm in listBatchWithAllocatedQty)
                {
                    double allocQty = itm.Header["AllocQty"];
                    // A batch matches on both item code and batch number, ignoring case.
                    foreach (var elRunning in listBatchForWhs.Where(k => k.Header.GetValue<string>(BatchSerialProperties.ItemCode).EqualsICIC(itm.Header.GetValue<string>(BatchSerialProperties.ItemCode)) && k.Header.GetValue<string>(BatchSerialProperties.BatchNumber).EqualsICIC(itm.Header.GetValue<string>(BatchSerialProperties.BatchNumber))))
                    {
                        elRunning.Header["OnHandQty"] -= allocQty;
                        // OnHandQty 4 with allocation 6 becomes -2, so the batch is marked for
                        // removal.
                        if (elRunning.Header["OnHandQty"] <= 0)
                        {
                            listBatchToRemove.Add(elRunning);
                        }
                        else
                        {
                            // Quantity fields are overwritten with the reduced on-hand value, not
                            // reduced themselves.
                            foreach (var el in fieldNames)
                                elRunning.Header[el] = elRunning.Header["OnHandQty"];
                        }
                    }
                }
                listBatchForWhs.RemoveAll(k => listBatchToRemove.Contains(k));
            }
        }
    }
}
