/*
 * Looks up single columns of the OITM item table by item code and returns them as strings, giving
 * an empty string when no row matches. Each lookup builds a QueryManager with one result field and
 * one ItemCode where field, runs it with the caller's token, reads field 0 of the first row and
 * then releases the recordset. Item names and inventory units are looked up first in the ItemNames
 * and InventoryUOM caches, which are shared across calls. The price lookup hands its query to
 * Query.Queries.GetPriceFromOITT.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns the item's PrcrmntMtd value, or an empty string when the code matches no row;
        /// unlike the name and unit lookups, it has no cache and no null check.
        /// </summary>
        public static string GetProcurementMethod(string token, string itemCode)
        {
            string result;
            try
            {
                result = string.Empty;
                var manager = new QueryManager();
                manager.SimpleTableName = "OITM";
                manager.SetSimpleResultFields(new string[] { "PrcrmntMtd" });
                manager.SetSimpleWhereFields(new string[] { "ItemCode" });
                var rs = manager.ExecuteSimpleParameters(token, new object[] { itemCode });
                if (rs.RecordCount > 0)
                {
                    // Field 0 is the only field requested, and only the first row is read.
                    result = rs.Fields.Item(0).Value;
                }
                rs.CleanMemory();
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception with the same message and keeps the
                // original as InnerException.
                throw new Exception(ex.Message, ex);
            }
            return result;
        }
        public static string GetItemName(string token, string itemCode)
        {
            string result;
            try
            {
                // A null code returns an empty string without touching the cache or the database.
                if (itemCode == null)
                    result = string.Empty;
                else
                {
                    string item_name = string.Empty;
                    bool bExists = ItemNames.TryGetValue(itemCode, out item_name);
                    // A cache hit returns at once, so the query below runs only on a miss, and
                    // this method does not write its result back to the cache.
                    if (bExists)
                    {
                        result = item_name;
                        return result;
                    }
                    var manager = new QueryManager();
                    manager.SimpleTableName = "OITM";
                    manager.SetSimpleResultFields(new string[] { "ItemName" });
                    manager.SetSimpleWhereFields(new string[] { "ItemCode" });
                    var rs = manager.ExecuteSimpleParameters(token, new object[] { itemCode, });
                    // TryGetValue set item_name to null on the miss, so no matching row gives an
                    // empty string.
                    if (rs.RecordCount > 0)
                        item_name = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    result = item_name ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return result;
        }

        public static string GetItemUnitOfMesure(string token, string itemCode)
        {
            string result;
            try
            {
                if (itemCode == null)
                    result = string.Empty;
                else
                {
                    string item_uom = string.Empty;
                    bool bExists = InventoryUOM.TryGetValue(itemCode, out item_uom);
                    if (bExists)
                    {
                        result = item_uom;
                        return result;
                    }
                    var manager = new QueryManager();
                    manager.SimpleTableName = "OITM";
                    manager.SetSimpleResultFields(new string[] { "InvntryUom" });
                    manager.SetSimpleWhereFields(new string[] { "ItemCode" });
                    var rs = manager.ExecuteSimpleParameters(token, new object[] { itemCode, });
                    // As in GetItemName, the miss left item_uom null, so the ?? below turns an
                    // unmatched code into an empty string.
                    if (rs.RecordCount > 0)
                        item_uom = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                    result = item_uom ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return result;
        }

        public static string GetPriceFromOITT(string token, string ItemCode)
        {
            var rs = Query.Queries.GetPriceFromOITT(token, ItemCode);
            // A matching row returns the ToString text of its first field, and no row returns "".
            // Both branches call CleanMemory before they return.
            if (rs.RecordCount > 0)
            {
                var value = (rs.Fields.Item(0).Value).ToString();
                rs.CleanMemory();
                string ret = value;
                return ret;
            }
            else
            {
                rs.CleanMemory();
                return "";
            }
        }
    }
}
