/*
 * Maps each item code to the warehouse codes listed for it in the OITW table, using one query
 * filtered on the given codes and grouping the returned rows by item.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Tools
{
    [Log(LogLevel.Debug)]
    public partial class ItemUtils
    {
        public static Dictionary<string, List<string>> GetItemWarehouses(string Token, IEnumerable<string> itemCodes)
        {
            var query = new QueryManager
            {
                SimpleTableName = "OITW"
            };
            query.SetSimpleResultFields(new[] { "ItemCode", "WhsCode" });
            query.SetSimpleWhereFields(new[] { "ItemCode" });

            var ret = new Dictionary<string, List<string>>();
            // The IN list built from the item codes is passed as one argument for the ItemCode
            // where field, and the record set is disposed once the loop ends.
            using (var recordSet = query.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(itemCodes)))
                for (var i = 0; i < recordSet.RecordCount; i++)
                {
                    var whsCode = recordSet.Fields.Item("WhsCode").Value;
                    var itemCode = recordSet.Fields.Item("ItemCode").Value;
                    // An item found in three warehouses ends with a three-entry list; items
                    // returning no rows get no key.
                    if (ret.ContainsKey(itemCode))
                        ret[itemCode].Add(whsCode);
                    else
                    {
                        var list = new List<string>();
                        list.Add(whsCode);
                        ret.Add(itemCode, list);
                    }

                    // Without this call every pass would reread the first row.
                    recordSet.MoveNext();
                }

            return ret;
        }
    }
}
