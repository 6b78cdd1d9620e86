/*
 * Looks up item master fields in the OITM table for a single item code. Each method builds a fresh
 * QueryManager, names the table, result fields and the ItemCode filter, then runs it with the
 * caller's token and item code. It reads the returned recordset and disposes it when the using
 * block ends. Errors are rethrown unchanged to the caller.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        [Log]
        public static void GetMinMaxQty(string Token, string ItemCOde, ref double minOrderQty, ref double maxOrderQty, ref double ordrMultiQty)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[] { "MinOrdrQty", "U_MaxOrdrQty", "OrdrMulti" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });
                // Fields are read by name here, so the order given to SetSimpleResultFields does
                // not matter in this method.
                using (CTRecordset queryResult = queryManager.ExecuteSimpleParameters(Token, ItemCOde))
                {
                    // The ref values are assigned one after another, so a failure on a later read
                    // leaves the earlier ones already overwritten.
                    minOrderQty = queryResult.Fields.Item("MinOrdrQty").Value;
                    maxOrderQty = queryResult.Fields.Item("U_MaxOrdrQty").Value;
                    ordrMultiQty = queryResult.Fields.Item("OrdrMulti").Value;
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        [Log]
        public static bool IsStockItem(string Token, string ItemCode)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });
                queryManager.SetSimpleResultFields(new string[] { "InvntItem" });
                using (CTRecordset queryResult = queryManager.ExecuteSimpleParameters(Token, ItemCode))
                {
                    // Index 0 is InvntItem, the only result field, and only an exact "Y" counts as
                    // a stock item.
                    return queryResult.Fields.Item(0).Value == "Y";
                }
            }
            catch
            {
                throw;
            }
        }

        [Log]
        public static bool IsNotStockAndPPurchaseItem(string Token, string ItemCode)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });
                queryManager.SetSimpleResultFields(new string[] { "PrchseItem", "InvntItem" });
                using (CTRecordset queryResult = queryManager.ExecuteSimpleParameters(Token, ItemCode))
                {
                    // Indices follow the SetSimpleResultFields order, so 0 is PrchseItem and 1 is
                    // InvntItem. For example, PrchseItem "Y" with InvntItem "N" gives true, while
                    // "Y" for both gives false.
                    return queryResult.Fields.Item(0).Value == "Y" && queryResult.Fields.Item(1).Value != "Y";
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
