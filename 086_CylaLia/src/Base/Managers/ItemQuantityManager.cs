/*
 * Looks up on-hand stock for an item in a warehouse, at bin level when the warehouse is
 * bin-enabled and at warehouse level otherwise. Callers get the single shared instance through
 * Manager, can read a bin entry from a business item's header with GetBinAbsFromHeader, and pass
 * it as binabs to GetItemQuantity. That method takes the connection from the request and picks one
 * of four connection queries by bin mode and manage type.
 */
using CylaLia.Base.Extensions.Http;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Connection;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Net.Http;

namespace CylaLia.Base.Managers
{
    public class ItemQuantityManager
    {
        /// <summary>
        /// Created on the first read of Manager and then reused for every later call.
        /// </summary>
        private static ItemQuantityManager _itemQuantityManager = null;
        public static ItemQuantityManager Manager
        {
            get
            {
                if (_itemQuantityManager == null)
                {
                    _itemQuantityManager = new ItemQuantityManager();
                }
                return _itemQuantityManager;
            }
        }

        /// <summary>
        /// Tries the "BinAbs" header property before "BinAbsEntry", matching names without regard
        /// to case, and returns -1 when neither exists.
        /// </summary>
        public int GetBinAbsFromHeader(BusinessItem item)
        {
            if (item.Header.Exists(prp => prp.Name.Equals("BinAbs", StringComparison.InvariantCultureIgnoreCase)))
                return item.Header["BinAbs"];


            if (item.Header.Exists(prp => prp.Name.Equals("BinAbsEntry", StringComparison.InvariantCultureIgnoreCase)))
                return item.Header["BinAbsEntry"];

            return -1;
        }

        public double GetItemQuantity(HttpRequestMessage request, string whsCode, string distNumber, string itemCode, string manageType, TransactionWMS transactionWMS, int binabs)
        {
            var conn = request.GetWMSConnection();
            double quantity = 0;

            if (conn.BinEnabled(whsCode))
            {
                // Only a bin entry of exactly 0 returns early, giving 0. Any other value,
                // including -1 from GetBinAbsFromHeader, goes on to a bin query.
                if (binabs == 0)
                    return quantity;

                if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    quantity = conn.BatchOnHandQuantityForBin(transactionWMS, distNumber, itemCode, binabs, 1, -1);
                }
                else
                {
                    quantity = conn.ItemOnHandQuantityForBin(binabs, itemCode, 1);
                }

            }
            else
            {
                // A batch-managed item with no batch number falls through to the item-level
                // warehouse total.
                if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(distNumber))
                {
                    quantity = conn.BatchOnHandQuantityForWhs(transactionWMS, distNumber, itemCode, whsCode, 1, -1);
                }
                else
                {
                    quantity = conn.ItemOnHandQuantityForWhs(transactionWMS, itemCode, whsCode, false, 1);
                }
            }
            return quantity;
        }
    }
}
