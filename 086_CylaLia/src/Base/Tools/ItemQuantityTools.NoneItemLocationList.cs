/*
 * Adjusts the per-bin on-hand quantities of an item in one warehouse so they show what is really
 * available after allocations are taken out. Two other ItemQuantityTools helpers supply the
 * warehouse-level allocation and the per-bin allocations. The method then changes each bin's
 * OnHandQty header in place and copies the result into the quantity fields listed by
 * ListFieldsNameToChangeQty. Configuration switches, or a pick reference on the business object,
 * end the method before any quantity changes.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;

using WebApiConnection = CylaLia.Connection.WMSConnection;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageNone
        {
            /// <summary>
            /// Changes listLocation in place. When isBlockNegativeInventoryBy is true, bins left at
            /// zero or below are also removed from the caller's list.
            /// </summary>
            public void PrepareListLocationRealAvailableQty(
                TransactionWMS transaction, WebApiConnection conn,
                List<SimpleBusinessItem> listLocation,
                string itemCode,
                string whsCode,
                BusinessItem obj = null,
                bool isBlockNegativeInventoryBy = true)
            {

                if (transaction == TransactionWMS.StockTransfer)
                {
                    if (CustomConfigurationManager.GetReader(conn).ReadBoolValue(
                            "chbStockTransferSkipSAPAllocationQuantity"))
                        return;
                }

                if (transaction == TransactionWMS.Delivery)
                {
                    if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
                        return;
                }
                // A positive PickAbsEntry returns before any change. A missing value defaults to
                // -1 and falls through to the adjustment.
                if (obj != null && obj.GetValue<int>("PickAbsEntry", -1) > 0)
                {
                    return;
                }
                SubBusinessItemContainer warehouse = null;
                // For a PickAndPack object, the first child's line matching this warehouse and
                // item is kept, so that quantities it released from a bin can be added back below.
                if (obj != null && obj.WorkflowID.Equals("PickAndPack", System.StringComparison.InvariantCultureIgnoreCase))
                {

                    if (obj.Childs.Count > 0)
                    {
                        warehouse = obj.Childs[0].Properties.FirstOrDefault(prp => prp.Properties["WhsCode"].Equals(whsCode, System.StringComparison.InvariantCultureIgnoreCase) && prp.Properties["ItemCode"].Equals(itemCode, System.StringComparison.InvariantCultureIgnoreCase));
                    }


                }


                // Allocation for the whole warehouse, which is compared against stock held outside
                // each bin.
                double allocQty = GetAllocQtyForItemAndWhs(transaction, conn, itemCode, whsCode);

                var listLocationWithAllocatedQty = GetListLocationWithAllocatedQtyNoneItem(conn, itemCode, whsCode);

                var ListNameOfFieldToChangeQty = ItemQuantityTools.ListFieldsNameToChangeQty(listLocation);
                var originalOnHandQty = listLocation.Select(prp => (double)prp.Header["OnHandQty"]).ToList();
                foreach (var itm in listLocation)
                {
                    // Bins are matched by BinCode. A bin with no allocation entry keeps its
                    // OnHandQty here and counts as having zero own allocation.
                    var locationWithAllocatedQty = listLocationWithAllocatedQty.FirstOrDefault(prp => prp.Header["BinCode"].Equals(itm.Header["BinCode"]));

                    double qtyByWarehouseAndLocation = 0;

                    // This sums the other bins' OnHandQty as it stood before the loop, so the
                    // result does not depend on the order of listLocation.
                    double sumQtyByBin = listLocation.Zip(originalOnHandQty, (prp, qty) => new { prp, qty }).Where(x => x.prp.Header["BinCode"] != itm.Header["BinCode"]).Sum(x => x.qty);
                    if (locationWithAllocatedQty != null)
                    {
                        qtyByWarehouseAndLocation = locationWithAllocatedQty.Header["AllocQty"];

                        itm.Header["OnHandQty"] -= qtyByWarehouseAndLocation;
                        if (warehouse != null)
                        {
                            // A sub-line matches when it is flagged InDb and its BinAbs or
                            // BinAbsEntry equals the bin's AbsEntry.
                            var binLocation = warehouse.SubLines.FirstOrDefault(prp => prp.Properties["InDb"] && (prp.Properties.Exists(k => k.Name.EqualsICIC("BinAbs")) && prp.Properties["BinAbs"] == itm.Header["AbsEntry"] || prp.Properties.Exists(k => k.Name.EqualsICIC("BinAbsEntry")) && prp.Properties["BinAbsEntry"] == itm.Header["AbsEntry"]));
                            if (binLocation != null)
                                itm.Header["OnHandQty"] += binLocation.Properties["RelQtty"];
                        }
                    }


                    // Warehouse allocation not covered by this bin's own allocation and the other
                    // bins' stock is charged to this bin. For example, with allocQty 10, own
                    // allocation 3 and other bins summing to 4: 4 < 7, so 3 is subtracted here.
                    if (sumQtyByBin < (allocQty - qtyByWarehouseAndLocation))
                    {
                        // When negative inventory is not blocked, stock transfers skip this
                        // charge, while every other transaction still applies it.
                        if (isBlockNegativeInventoryBy || transaction != TransactionWMS.StockTransfer)
                        {
                            itm.Header["OnHandQty"] -= (allocQty - qtyByWarehouseAndLocation - sumQtyByBin);
                        }
                    }
                    if (transaction == TransactionWMS.StockReturn)
                    {
                        // For a return, quantities already selected on license plates in this bin
                        // for lines with ManageType N are added back to what is available.
                        var VariableQty = obj.LicensePlates.Where(whs => whs["BinAbs"] == itm.Header["AbsEntry"]).SelectMany(w => w.Childs).SelectMany(e => e.Properties).Where(w => w.GetValue<string>("ManageType").EqualsICIC("N")).Sum(it => it.GetValue<double>("SelectedQty"));
                        itm.Header["OnHandQty"] += VariableQty;
                    }

                    foreach (string fieldName in ListNameOfFieldToChangeQty)
                    {
                        // Keeps every quantity field in step with the adjusted OnHandQty.
                        itm.Header[fieldName] = itm.Header["OnHandQty"];
                    }

                }

                // Runs after all bins are adjusted, so the removal does not affect any bin's
                // sumQtyByBin, which is taken from the snapshot.
                if (isBlockNegativeInventoryBy)
                    listLocation.RemoveAll(prp => prp.Header["OnHandQty"] <= 0);
            }
        }
    }


}
