/*
 * Finds which warehouse codes each given item has rows for in table OITW and groups them into a
 * dictionary keyed by item code. Both methods build the same simple QueryManager query, run it
 * with the caller's token, and walk the result row by row. The second method also filters on the
 * Locked column.
 */
using System.Collections.Generic;

using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// An item with no matching rows gets no key, so callers should not expect an entry for
        /// every requested code.
        /// </summary>
        public static Dictionary<string, List<string>> GetItemWarehouses(string Token, IEnumerable<string> itemCodes)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "OITW";
            q.SetSimpleResultFields(new string[] { "ItemCode", "WhsCode" });
            q.SetSimpleWhereFields(new string[] { "ItemCode" });

            Dictionary<string, List<string>> retVal = new Dictionary<string, List<string>>();

            // Where arguments follow the order set in SetSimpleWhereFields, and all item codes go
            // in as one IN-style argument for ItemCode.
            using (var r = q.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(itemCodes)))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var whsCode = r.Fields.Item("WhsCode").Value;
                    var itemCode = r.Fields.Item("ItemCode").Value;

                    // Rows for the same item build up in result order, so two rows for item A give
                    // A -> [W1, W2].
                    if (retVal.ContainsKey(itemCode))
                    {
                        retVal[itemCode].Add(whsCode);
                    }
                    else
                    {
                        var warehouseList = new List<string>();
                        warehouseList.Add(whsCode);
                        retVal.Add(itemCode, warehouseList);
                    }

                    // Without this step, every pass of the loop would read the first row again.
                    r.MoveNext();
                }
            }
            return retVal;
        }

        public static Dictionary<string, List<string>> GetItemWarehousesLocked(string Token, IEnumerable<string> itemCodes)
        {
            QueryManager q = new QueryManager();
            q.SimpleTableName = "OITW";
            q.SetSimpleResultFields(new string[] { "ItemCode", "WhsCode" });
            // The order of these fields must match the order of the arguments in the call below.
            q.SetSimpleWhereFields(new string[] { "ItemCode", "Locked" });

            Dictionary<string, List<string>> retVal = new Dictionary<string, List<string>>();

            // "N" is matched against Locked, the second where field.
            using (var r = q.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(itemCodes), "N"))
            {
                for (int i = 0; i < r.RecordCount; i++)
                {
                    var whsCode = r.Fields.Item("WhsCode").Value;
                    var itemCode = r.Fields.Item("ItemCode").Value;

                    if (retVal.ContainsKey(itemCode))
                    {
                        retVal[itemCode].Add(whsCode);
                    }
                    else
                    {
                        var warehouseList = new List<string>();
                        warehouseList.Add(whsCode);
                        retVal.Add(itemCode, warehouseList);
                    }

                    r.MoveNext();
                }
            }
            return retVal;
        }
    }
}
