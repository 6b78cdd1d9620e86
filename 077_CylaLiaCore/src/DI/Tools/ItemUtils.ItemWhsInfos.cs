/*
 * Looks up which warehouses hold each of a set of item codes and returns the rows in two shapes.
 * Both methods turn the codes into an IN list with QueryManager.GenerateSqlInStatment, run the
 * query under the caller's token and read the recordset row by row, disposing it through using.
 * The first method groups warehouse and drop-ship pairs by item code. The second returns one
 * ItemWhsInfo per row, adding the locked flag and stock limits.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using static CylaLia.Core.DI.Queries.Query;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns all warehouses of the given items.
        /// 'Key' is item code,
        /// 'Value': item1: Warehouse code, item2: true if drop ship.
        /// </summary>
        public static Dictionary<string, List<Tuple<string, bool>>> GetItemWarehousesLocked(string Token, IEnumerable<string> itemCodes)
        {
            QueryManager QueryManager = new QueryManager();
            // Here the IN list's Value is built straight into the command text, rather than bound
            // as a parameter.
            QueryManager.CommandText = CylaLia.Core.DI.Queries.Query.Queries.GetWhsForItems(Token, QueryManager.GenerateSqlInStatment(itemCodes).Value);
            Dictionary<string, List<Tuple<string, bool>>> result = new Dictionary<string, List<Tuple<string, bool>>>();
            using (CTRecordset rs = QueryManager.Execute(Token))
            {
                // RecordCount bounds the loop, and MoveNext at the end advances the cursor;
                // without it every pass would read the same row.
                for(int i = 0; i < rs.RecordCount; i++)
                {
                    var whs = rs.Fields.Item("WhsCode").Value;
                    var itemCode = rs.Fields.Item("ItemCode").Value;
                    // Only an exact "Y" counts as drop ship; "N", empty or any other value gives
                    // false.
                    bool dropShip = rs.Fields.Item("DropShip").Value == "Y" ? true : false;
                    // Groups rows by item: rows (A,W1), (A,W2), (B,W1) yield A→[W1,W2] and B→[W1],
                    // each list keeping the recordset's order.
                    if (result.ContainsKey(itemCode))
                    {
                        result[itemCode].Add(new Tuple<string, bool>(whs, dropShip));
                    }
                    else
                    {
                        List<Tuple<string, bool>> l = new List<Tuple<string, bool>>();
                        l.Add(new Tuple<string, bool>(whs, dropShip));
                        result.Add(itemCode, l);
                    }
                    rs.MoveNext();
                }
            }

            return result;
        }

        public static ItemWhsInfo[] GetItemWhsInfos(string token, IEnumerable<string> itemcodes)
        {
            string sqlQuery = @"select t0.""ItemCode"", t0.""WhsCode"", t1.""DropShip"" ,t0.""Locked"" ,t0.""MinStock"",t0.""MaxStock"",t0.""MinOrder""
    from OITW t0
    inner join OWHS t1 on t0.""WhsCode""=t1.""WhsCode"" 
    where
       t0.""ItemCode"" in (@ItemCodes)";
            var qm = new QueryManager();
            qm.CommandText = sqlQuery;
            // The IN list is bound through the @ItemCodes placeholder, passing the whole
            // GenerateSqlInStatment result.
            qm.AddParameter("ItemCodes",QueryManager.GenerateSqlInStatment(itemcodes));
            using (var rs = qm.Execute(token))
            {
                var resultCount = rs.RecordCount;
                // The array is sized from RecordCount, so an item with no warehouse rows adds no
                // entry.
                var result = new ItemWhsInfo[resultCount];
                for (int i = 0; i < resultCount; i++)
                {
                    var whsCode = rs.Fields.Item("WhsCode").Value;
                    var itemCode = rs.Fields.Item("ItemCode").Value;
                    var dropShip = rs.Fields.Item("DropShip").Value == "Y";
                    var locked = rs.Fields.Item("Locked").Value == "Y";
                    // The stock limits are passed to ItemWhsInfo unchanged.
                    var minStock = rs.Fields.Item("MinStock").Value;
                    var maxStock = rs.Fields.Item("MaxStock").Value;
                    var minOrder = rs.Fields.Item("MinOrder").Value;
                    result[i] = new ItemWhsInfo(itemCode, whsCode, locked, dropShip, minStock, maxStock, minOrder);
                    rs.MoveNext();
                }
                return result;
            }                                
        }
    }
}
