/*
 * Holds the cap on lines per SAP counting document and looks up an existing document for a WMS
 * code that still has room under that cap.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.Queries.InventoryCounting;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public static class InventoryCountingRules
    {
        private static int MAX_ITEMS_PER_INVENTORY_COUNTING = 50;

        public static bool CheckIfCanAddLineToOINC(CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            var canAdd = true;
            // Returns false when the document already holds exactly the cap of 50 lines.
            if (inventoryCountingHeader.InventoryCountingLines.Count == MAX_ITEMS_PER_INVENTORY_COUNTING)
                canAdd = false;

            return canAdd;
        }

        /// <summary>
        /// Returns the first matching row's OINC_DocEntry, or -1 when the query returns no rows.
        /// </summary>
        public static int GetExistingInventoryCountingHeaderWithFreeCapacity(string WMSCode, string token, bool isHana)
        {
            int result = -1;

            InventoryCountingQueries queries = new InventoryCountingQueries(isHana);

            using (CTRecordset recordSet = queries.GetOINCWithFreeCapacity(token, WMSCode, MAX_ITEMS_PER_INVENTORY_COUNTING))
            {
                if (recordSet.RecordCount == 0)
                    return result;
                result = recordSet.Fields.Item("OINC_DocEntry").Value;
            }
            return result;
        }
    }
}
