/*
 * Looks up single values by code through the token-scoped QueryManager: a warehouse's branch id,
 * an item's evaluation system, an item's inventory unit of measure, and item names in bulk. Each
 * single-value lookup names one table, one result field and one filter field, then runs the query
 * with the code as its only parameter. Result sets are disposed by using blocks. A missing row
 * yields null or an empty string.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public static int? GetWarehouseBranchId(string token, string whsCode)
        {
            #region Query
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OWHS";
            qm.SetSimpleResultFields(new string[] { "BPLid" });
            qm.SetSimpleWhereFields(new string[] { "WhsCode" });

            int? bPLid = null;
            using (var rs = qm.ExecuteSimpleParameters(token, new object[] { whsCode }))
            {
                // Only exactly one matching row sets the result, so both no match and several
                // matches return null.
                if (rs.RecordCount == 1)
                    bPLid = rs.Fields.Item("BPLid").Value;
            }

            return bPLid;
            #endregion
        }

        public static string GetItemEvaluationType(string token, string itemCode)
        {
            #region Query
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new string[] { "EvalSystem" });
            qm.SetSimpleWhereFields(new string[] { "ItemCode" });

            using (var rs = qm.ExecuteSimpleParameters(token, new object[] { itemCode }))
            {
                // An unknown item code returns an empty string rather than null.
                if (rs.RecordCount == 0)
                    return "";
                return rs.Fields.Item("EvalSystem").Value;
            }
            #endregion
        }

        public static Dictionary<string, string> GetItemsNames(string token, List<string> ItemCodes)
        {
            var dic = new Dictionary<string, string>();
            // Codes are queried in batches of 1000, so 2500 codes run three queries of 1000, 1000
            // and 500.
            int skip = 1000;
            for (int i = 0; i < ItemCodes.Count; i += skip)
            {
                var itemCodes = ItemCodes.Skip(i).Take(skip).ToList();
                using (var rs = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetItemsNames(token, itemCodes))
                {
                    while (!rs.EoF)
                    {
                        // Add throws if the same ItemCode comes back in more than one row, which
                        // includes input codes repeated across batches.
                        dic.Add(rs.Fields.Item("ItemCode").Value, rs.Fields.Item("ItemName").Value);
                        // The loop only ends at EoF, so it needs this advance.
                        rs.MoveNext();
                    }
                }
            }

            return dic;
        }

        public static string GetItemUoM(string token, string itemCode)
        {
            #region Query
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new string[] { "InvntryUom" });
            qm.SetSimpleWhereFields(new string[] { "ItemCode" });

            using (var rs = qm.ExecuteSimpleParameters(token, new object[] { itemCode }))
            {
                // As with the evaluation type, an unknown item gives an empty string.
                if (rs.RecordCount == 0)
                    return "";
                return rs.Fields.Item("InvntryUom").Value;
            }
            #endregion
        }


    }
}
