/*
 * Adjusts a caller-supplied list of bin locations so that each entry's OnHandQty (and every field
 * named by ListFieldsNameToChangeQty) shows only what is left after allocations, then drops
 * entries with nothing left. With no batch number, quantities come from two lookups: batch
 * allocations for the item and warehouse, and per-location batch stock. A per-location deduction
 * is built from these and subtracted from the matching entries. With a batch number, each entry's
 * quantity is replaced by GetRealAvailableQtyForBatchAndBin for its bin. The list is changed in
 * place, and entries are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {
            public void PrepareListLocationRealAvailableQty(TransactionWMS transaction, WMSConnection conn, List<SimpleBusinessItem> listLocation, string itemCode, string whsCode, string distNumber = "", BusinessItem parent = null)
            {
                var itemCodeTmp = itemCode;
                var whsCodeTmp = whsCode;

                // Collected before any quantity changes, so that every listed field can later be
                // overwritten with the adjusted OnHandQty.
                var editedFields = ListFieldsNameToChangeQty(listLocation);

                if (string.IsNullOrEmpty(distNumber))
                {
                    // Maps a location code to the total quantity to subtract from it, summed over
                    // all batches stored there.
                    var listLocationToChangeQty = new Dictionary<string, double>();

                    var listOfAllBatchWithAllocQty = GetListBatchWithAllocatedQty(transaction, conn, itemCodeTmp, whsCodeTmp);
                    var listBatchInLocation = GetListBatchWithLocationQty(conn, itemCodeTmp, whsCodeTmp);

                    // When a parent with children is given, only batches named as properties under
                    // the first child's "Input" property are kept; any other batch adds no
                    // deduction.
                    if (parent != null && parent.Childs.Any())
                    {
                        var listOfAllInput = parent.Childs[0].Properties.Where(a => a.PropertyName.Equals("Input")).SelectMany(a => a.Properties).ToList();
                        var allSubl = listOfAllInput.Select(x => x.PropertyName).ToList();
                        listOfAllBatchWithAllocQty.RemoveAll((SimpleBusinessItem a) => !allSubl.Contains(a.Header["DistNumber"].ToString()));
                    }

                    foreach (var itm in listOfAllBatchWithAllocQty)
                    {
                        // This is the batch's total on-hand quantity across all locations, despite
                        // its name.
                        double allocQty = listBatchInLocation.Where((SimpleBusinessItem a) => { return a.Header["DistNumber"].ToString().Equals(itm.Header["DistNumber"].ToString()); }).Sum((SimpleBusinessItem it) => { return (double)it.Header["OnHandQty"]; });

                        var allocatedQtyForItem = 0 + (double)itm.Header["AllocQty"];

                        // Free quantity of the batch: for example, 15 on hand with 8 allocated
                        // gives 7.
                        double RealAllocQty = allocQty - allocatedQtyForItem;
                        foreach (var it in listBatchInLocation.Where(a => a.Header["DistNumber"].ToString().Equals(itm.Header["DistNumber"].ToString())))
                        {
                            // A location holding more than the free quantity is charged the
                            // excess: with 7 free, a bin holding 10 is reduced by 3, and a bin
                            // holding 5 is left unchanged.
                            if (it.Header["OnHandQty"] > RealAllocQty)
                            {
                                // A default KeyValuePair has a null Key, so a null Key means the
                                // location has no entry yet.
                                var dic = listLocationToChangeQty.FirstOrDefault((KeyValuePair<string, double> a) => { return a.Key.Equals(it.Header["Loc"].ToString()); });
                                if (dic.Key == null)
                                    listLocationToChangeQty.Add(it.Header["Loc"], it.Header["OnHandQty"] - RealAllocQty);
                                else
                                    listLocationToChangeQty[it.Header["Loc"]] += (it.Header["OnHandQty"] - RealAllocQty);
                            }
                        }
                    }
                    // Only entries whose Loc has a deduction are visited; the other entries keep
                    // their quantity but still go through the final removal.
                    foreach (var itm in listLocation.Where((SimpleBusinessItem a) => { return listLocationToChangeQty.FirstOrDefault((KeyValuePair<string, double> b) => { return b.Key.Equals(a.Header["Loc"].ToString()); }).Key != null; }))
                    {
                        var dic = listLocationToChangeQty.FirstOrDefault((KeyValuePair<string, double> a) => { return a.Key.Equals(itm.Header["Loc"].ToString()); });
                        if (dic.Key != null)
                        {
                            itm.Header["OnHandQty"] -= dic.Value;
                            if (transaction == TransactionWMS.IssueForProduction && parent != null)
                            {
                                // For production issues, the last AdjQty recorded under each of
                                // the parent's license plates named after this entry's batch is
                                // summed and added back.
                                var adjQtyForBatch = parent.LicensePlates.Where(a => a.Name.Equals(itm.Header["DistNumber"].ToString())).SelectMany(a => a.Properties).SelectMany(a => a.Properties).Where(a => a.Properties.Any(b => b.PropertyName.Equals("AdjQty"))).Sum(a => (double)a.Properties.LastOrDefault(b => b.PropertyName.Equals("AdjQty")).PropertyValue);
                                itm.Header["OnHandQty"] += adjQtyForBatch;
                            }
                            foreach (var editField in editedFields)
                            {
                                itm.Header[editField] = itm.Header["OnHandQty"];
                            }
                        }
                    }
                }
                else
                {
                    foreach (var itm in listLocation)
                    {
                        // AbsEntry identifies the bin, so each entry's quantity is replaced rather
                        // than reduced.
                        itm.Header["OnHandQty"] = GetRealAvailableQtyForBatchAndBin(transaction, conn, itemCodeTmp, distNumber, whsCodeTmp, itm.Header["AbsEntry"]);
                        foreach (var editField in editedFields)
                        {
                            itm.Header[editField] = itm.Header["OnHandQty"];
                        }
                    }
                }
                // Runs on both branches, so any location at zero or below, including one reduced
                // to exactly zero, is removed from the caller's list.
                listLocation.RemoveAll((SimpleBusinessItem a) => { return a.Header["OnHandQty"] <= 0; });
            }
        }
    }
}
