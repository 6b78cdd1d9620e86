/*
 * Looks up single values in the warehouse table OWHS and the item table OITM, and maps item codes
 * to item names. The three single-value lookups build a fresh QueryManager, name one table, one
 * result column and one filter column, then run the query with the token and the code and dispose
 * the recordset before returning. The name mapping sends the codes in batches through
 * ItemDetailsQueries.GetItemsNames and merges every returned row into one dictionary.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Gets warehouse name
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="whsCode">Warehouse code</param>
        /// <returns>Warehouse name</returns>
        [Log]
        public static string GetWarehouseName(string token, string whsCode)
        {
            // Table, result field and where field are all set before ExecuteSimpleParameters,
            // which binds whsCode to the WhsCode filter.
            var queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OWHS";
            queryManager.SetSimpleResultFields("WhsName");
            queryManager.SetSimpleWhereFields("WhsCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, whsCode))
            {
                // An unknown warehouse code yields an empty string, not null.
                if (recordset.RecordCount == 0)
                    return "";

                return recordset.Fields.Item("WhsName").Value;
            }
        }

        /// <summary>
        /// Gets warehouse branch id
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="whsCode">Warehouse code</param>
        /// <returns>Branch id</returns>
        [Log]
        public static int? GetWarehouseBranchId(string token, string whsCode)
        {
            var queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OWHS";
            queryManager.SetSimpleResultFields("BPLid");
            queryManager.SetSimpleWhereFields("WhsCode");

            int? ret = null;

            using (var recordset = queryManager.ExecuteSimpleParameters(token, whsCode))
            {
                // Only a result of exactly one row sets the branch id; zero rows leave null.
                if (recordset.RecordCount == 1)
                    ret = recordset.Fields.Item("BPLid").Value;
            }
            return ret;
        }
        /// <summary>
        /// Gets item evaluation type
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="itemCode">Item code</param>
        /// <returns>Evaluation type</returns>
        [Log]
        public static string GetItemEvaluationType(string token, string itemCode)
        {
            var queryManager = new CylaLia.Core.DI.Database.QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields("EvalSystem");
            queryManager.SetSimpleWhereFields("ItemCode");

            using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode))
            {
                // An unknown item code yields an empty string, not null.
                if (recordset.RecordCount == 0)
                    return "";

                return recordset.Fields.Item("EvalSystem").Value;
            }
        }

        /// <summary>
        /// Gets items names
        /// </summary>
        /// <param name="token">Token</param>
        /// <returns>Item names</returns>
        [Log]
        public static Dictionary<string, string> GetItemsNames(string token, List<string> ItemCodes)
        {
            var ret = new Dictionary<string, string>();

            // The codes go to the query at most 1000 per call; for example, 2500 codes run three
            // queries (i = 0, 1000, 2000) with 1000, 1000 and 500 codes.
            var chunkSize = 1000;

            // An empty list skips the loop and returns an empty dictionary.
            for (int i = 0; i < ItemCodes.Count; i += chunkSize)
            {
                var chunk = ItemCodes.Skip(i).Take(chunkSize).ToList();
                using (var recordset = Queries.Query.ItemDetailsQueries.GetItemsNames(token, chunk))
                {
                    while (!recordset.EoF)
                    {
                        // Dictionary.Add throws ArgumentException if an ItemCode comes back more
                        // than once, within one batch or across batches.
                        ret.Add(recordset.Fields.Item("ItemCode").Value, recordset.Fields.Item("ItemName").Value);

                        // Advancing here is what lets EoF become true and end the loop.
                        recordset.MoveNext();
                    }
                }
            }

            return ret;
        }
    }
}
