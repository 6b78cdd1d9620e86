/*
 * Merges and renumbers the detail rows of a business item's first child, keeps license plate lines
 * pointing at the right WMSLineNum, and fills per-line FirstLocation and Highlighted properties.
 * DeGroupByItemCode folds non-SU rows that share PickAbsEntry and PickLineNum into one row. It
 * then renumbers LineId and WMSLineNum, handing each batch of old-to-new WMSLineNum mappings to
 * FixWmsLineNumReferencesInSU, which rewrites matching lines in every license plate.
 * AddFirstLocationProperty guards SetFirstLocationProperty so the bin lookup runs only while
 * FirstLocation is empty. SetStockStatusProperty compares on-hand warehouse stock with the
 * required quantity.
 */
using CylaLia.Base.CustomQuery;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// Rebuilds the first child's detail list in place. Example: rows with WMSLineNum 0, 1 and
        /// 2, where row 1 has the same pick keys as row 0, become two rows. Row 1 is folded into
        /// row 0, giving change 1→0, and the kept rows 0 and 2 are renumbered to 0 and 1, giving
        /// change 2→1.
        /// </summary>
        public static void DeGroupByItemCode(CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, IEnumerable<LicensePlate> allSu)
        {
            // The loop reads from this copy while the live list is cleared and refilled, so rows
            // can be added to the list being searched without disturbing the enumeration.
            SubBusinessItemContainers newDetails = value.Childs[0].Properties.Clone() as SubBusinessItemContainers;
            value.Childs[0].Properties.Clear();

            List<WMSLineNumChange> changes = new List<WMSLineNumChange>();

            foreach (var detail in newDetails)
            {
                // A missing ItemType counts as empty, so such a row is handled like any other
                // non-SU row.
                string itemtype = detail.Properties.Exists(k => k.Name.EqualsICIC("ItemType")) ? detail["ItemType"] : string.Empty;
                int pickAbsEntry = detail.GetValue<int>("PickAbsEntry");
                int pickLineNum = detail.GetValue<int>("PickLineNum");
                if (itemtype.EqualsICIC("SU"))
                {// Rows with sub SU could not be degrouped in this way
                    value.Childs[0].Properties.Add(detail);
                }
                else
                {// Degroup with changed properties
                    // The match is searched among rows already kept, so the first row for a pick
                    // line survives and later rows merge into it.
                    var dfDetail = value.Childs[0].Properties.FirstOrDefault(k => k.GetValue<int>("PickAbsEntry") == pickAbsEntry && k.GetValue<int>("PickLineNum") == pickLineNum);
                    if (dfDetail == null)
                    {
                        value.Childs[0].Properties.Add(detail);
                    }
                    else
                    {
                        // Maps the merged row's WMSLineNum to the survivor's; only the first
                        // mapping recorded for an old number is kept.
                        WMSLineNumChange change = new WMSLineNumChange()
                        {
                            OldWMSLineNum = detail["WMSLineNum"],
                            NewWMSLineNum = dfDetail["WMSLineNum"]
                        };
                        //Remember changes
                        if (!changes.Exists(k => k.OldWMSLineNum == change.OldWMSLineNum))
                        {
                            changes.Add(change);
                        }
                        // Sublines and bin allocations are appended with the LineIds they had in
                        // their source row, so duplicates can appear until the loop below
                        // renumbers them.
                        dfDetail["Quantity"] = dfDetail["Quantity"] + detail["Quantity"];
                        dfDetail.SubLines.AddRange(detail.SubLines);
                        dfDetail.BinAllocations.AddRange(detail.BinAllocations);
                    }
                }
            }

            foreach (var detail in value.Childs[0].Properties)
            {
                // Each list is renumbered from 0 in order, separately. The same LineId therefore
                // appears in both lists, and one id passed to RemoveLinesByLinesId can match an
                // entry in each.
                int i = 0;
                detail.SubLines.ForEach(k => k["LineId"] = i++);
                i = 0;
                detail.BinAllocations.ForEach(k => k["LineId"] = i++);
            }

            //Fix Wms LineNum after degroup
            FixWmsLineNumReferencesInSU(allSu, changes);
            // The first pass has to run before renumbering, because the renumbering changes are
            // keyed on post-merge WMSLineNum values. Clearing leaves only those renumbering
            // changes for the second pass.
            changes.Clear();

            // Kept rows get WMSLineNum 0, 1, 2 and so on in list order, and only numbers that
            // actually change are recorded.
            int key = 0;
            // Renumbering WMSLineNum
            foreach (var detail in value.Childs[0].Properties)
            {
                int oldWMSLineNum = detail["WMSLineNum"];
                detail["WMSLineNum"] = key;
                if (oldWMSLineNum != key)
                {
                    WMSLineNumChange change = new WMSLineNumChange() { OldWMSLineNum = oldWMSLineNum, NewWMSLineNum = key };
                    if (!changes.Exists(k => k.OldWMSLineNum == change.OldWMSLineNum))
                    {
                        changes.Add(change);
                    }
                }
                key++;
            }
            //Fix Wms LineNum after renumeration
            FixWmsLineNumReferencesInSU(allSu, changes);
        }

        /// <summary>
        /// Wraps each license plate in a temporary BusinessItem so the iterator can run the
        /// callback over it. On every detail line it stores the current WMSLineNum in
        /// OldWMSLineNum, then replaces WMSLineNum and WMSLineNumLinked when a change matches.
        /// Because DeGroupByItemCode calls this twice, OldWMSLineNum ends up holding the post-merge
        /// value, not the number from before merging.
        /// </summary>
        private static void FixWmsLineNumReferencesInSU(IEnumerable<LicensePlate> allSu, List<WMSLineNumChange> wmsLineNumChanges)
        {
            foreach (var su in allSu)
            {
                var bi = new CylaLia.WebAPI.Model.BusinessItem.BusinessItem();
                bi.LicensePlates.Add(su);
                List<LicensePlate> l = null;
                l = SUToolsExt.IterateActionOverItemsLicencePlates(bi, l, (stu) =>
                {
                    foreach (var detail in stu.Childs[0].Properties)
                    {
                        // Lines without a matching change keep their WMSLineNum but still get
                        // OldWMSLineNum written.
                        int oldWMSLineNum = detail.GetValue<int>("WMSLineNum");
                        detail["OldWMSLineNum"] = oldWMSLineNum;
                        // update wmslinenum from changes when changes match on oldWMSLineNum
                        var d = wmsLineNumChanges.Where(k => k.OldWMSLineNum == oldWMSLineNum).FirstOrDefault();
                        if (d != null)
                        {
                            detail["WMSLineNum"] = d.NewWMSLineNum;
                            detail["WMSLineNumLinked"] = d.NewWMSLineNum;
                        }
                    }
                    return false;
                });
            }
        }

        /// <summary>
        /// Removes every subline and bin allocation whose LineId is in the list; since both lists
        /// are numbered from 0, one id can remove an entry from each.
        /// </summary>
        private static void RemoveLinesByLinesId(SubBusinessItemContainer firstInGroup, List<int> linesIdToRemove)
        {
            firstInGroup.SubLines.RemoveAll(k => linesIdToRemove.Contains(k.GetValue<int>("LineId")));
            firstInGroup.BinAllocations.RemoveAll(k => linesIdToRemove.Contains(k.GetValue<int>("LineId")));
        }

        /// <summary>
        /// Adds FirstLocation property to the SubBusinessItemContainer
        /// </summary>
        /// <param name="c">SubBusinessItemContainer</param>
        public static void AddFirstLocationProperty(TransactionWMS transactionWMS, SubBusinessItemContainer c, WMSConnection connection, string itemCode, string whsCode, bool binEnabled, string manageType = "", bool? stockTransferSkipSAPAllocationQuantity = null, bool? deliverySkipSAPAllocationQuantity = null)
        {
            // Adds FirstLocation with an empty value when no property of that name exists (matched
            // case-insensitively), so the read below always finds it.
            if (!c.Properties.Exists(pr => pr.Name.Equals("FirstLocation", System.StringComparison.InvariantCultureIgnoreCase)))
            {
                c.Properties.Add(new CylaLia.WebAPI.Model.BusinessItem.BusinessProperty() { Name = "FirstLocation", Value = "" });
            }
            // A non-empty value is left as is, so the lookup runs only while the location is still
            // unknown.
            if (string.IsNullOrEmpty(c.Properties.GetValue<string>("FirstLocation")))
                SetFirstLocationProperty(transactionWMS, c, connection, itemCode, whsCode, binEnabled, manageType, stockTransferSkipSAPAllocationQuantity, deliverySkipSAPAllocationQuantity);
        }

        /// <summary>
        /// Sets FirstLocation property for the SubBusinessItemContainer
        /// </summary>
        /// <param name="c">SubBusinessItemContainer</param>
        private static void SetFirstLocationProperty(TransactionWMS transactionWMS, SubBusinessItemContainer c, WMSConnection connection, string itemCode, string whsCode, bool binEnabled, string manageType, bool? stockTransferSkipSAPAllocationQuantity = null, bool? deliverySkipSAPAllocationQuantity = null)
        {
            if (binEnabled)
            {
                string firstBinWhs = string.Empty;
                // A caller-supplied manage type avoids reading it for the item.
                if (string.IsNullOrEmpty(manageType))
                {
                    manageType = ItemsExtensions.GetManageType(connection, itemCode);
                }

                // Batch-managed items ("B") delegate to the batch manager. Serial items ("S") and
                // all others build a custom query from a BusinessItem carrying ItemCode and
                // WhsCode.
                if (manageType.Equals("B", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    c.Properties["FirstLocation"] = ItemQuantityTools.ManageBatch.Manager.GetFirstBinLocBasedOnQueueType(transactionWMS, connection, itemCode, whsCode, stockTransferSkipSAPAllocationQuantity, deliverySkipSAPAllocationQuantity);
                }
                else
                {
                    BusinessItem bi = new BusinessItem();
                    bi["ItemCode"] = itemCode;
                    bi["WhsCode"] = whsCode;

                    string query = string.Empty;

                    try
                    {
                        if (manageType.Equals("S", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            query = CustomQueryManager.Manager.GetQuery(connection, null, transactionWMS, QueryTypeEnum.FirstBinLocationAllocationSerialAndSubSerial, bi, null, null, null, true);
                        }
                        else
                        {
                            query = CustomQueryManager.Manager.GetQuery(connection, null, transactionWMS, QueryTypeEnum.FirstBinLocationAllocationAndQty, bi, null, null, null, true);
                        }
                    }
                    catch (System.Exception e)
                    {
                        _log.Info(string.Format("First location query empty for transaction {0} and item type {1}", transactionWMS, manageType));
                        _log.Error(e, e.Message);
                    }

                    QueryManager queryManager = new QueryManager();
                    queryManager.CommandText = query;
                    using (CTRecordset recordSet = queryManager.Execute(connection.Token))
                    {
                        // The BinCode of the first record is used. With no records, FirstLocation
                        // becomes empty, so a later AddFirstLocationProperty call tries again.
                        if (recordSet.RecordCount > 0)
                        {
                            firstBinWhs = recordSet.Fields.Item("BinCode").Value;
                        }
                    }
                    c.Properties["FirstLocation"] = (string)firstBinWhs;
                }
            }
            else
            {
                // Without bin locations, the warehouse code itself is the first location.
                c.Properties["FirstLocation"] = whsCode;
            }
        }

        /// <summary>
        /// Sets Highlighted to "NoStock" when on-hand stock is 0, to "LowStock" when it is below
        /// requiredQty, and to "0" otherwise. Example: with requiredQty 10, stock 4 gives
        /// "LowStock" and stock 10 gives "0". Non-inventory items return early and leave
        /// Highlighted untouched.
        /// </summary>
        public static void SetStockStatusProperty(SubBusinessItemContainer c, WMSConnection connection, TransactionWMS transaction, string itemCode, string whsCode, double requiredQty, bool includeAlsoSUQty = false, bool? isInventoryItem = null)
        {
            // A supplied isInventoryItem skips the check against the item data.
            if (isInventoryItem.HasValue)
            {
                if (!isInventoryItem.Value)
                    return;
            }
            else
            {
                if (!ItemsExtensions.IsInventoryItem(connection, itemCode))
                    return;
            }
            double whsCodeStock = WarehouseExtensions.ItemOnHandQuantityForWhs(connection, transaction, itemCode, whsCode, includeAlsoSUQty, 1d, false);
            string high = "0";
            if (whsCodeStock == 0)
                high = "NoStock";
            else if (whsCodeStock < requiredQty)
                high = "LowStock";
            // Updates an existing Highlighted property (name matched case-insensitively) or adds
            // one.
            if (c.Properties.Where(pr => pr.Name.Equals("Highlighted", System.StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                c["Highlighted"] = high;
            else
                c.Properties.Add(new CylaLia.WebAPI.Model.BusinessItem.BusinessProperty() { Name = "Highlighted", Value = high });
        }
    }
}
