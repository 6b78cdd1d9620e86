/*
 * Reads item master data from the OITM table: minimum order quantity, item names and inventory
 * units. The single-item name and unit lookups check the class's ItemNames and InventoryUOM
 * dictionaries first and query through QueryManager only on a miss, binding the item code as a
 * parameter. The batch name lookup instead builds an IN list of N-prefixed string literals and
 * runs it as SQL text. GetMinimumOrderQty, GetItemName and GetItemUnitOfMesure wrap any failure in
 * a new Exception that keeps the original message and inner exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        [Log(AttributeExclude = false, AttributePriority = 1, Level = LogLevel.Debug)]
        public static double GetMinimumOrderQty(string token, string itemCode)
        {
            try
            {
                // Stays 0 when no OITM row matches the code, so callers cannot tell a missing item
                // from an item whose minimum order quantity is zero.
                double result = 0;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";

                qm.SetSimpleResultFields("MinOrdrQty");
                qm.SetSimpleWhereFields("ItemCode");
                var rec = qm.ExecuteSimpleParameters(token, itemCode);

                if (rec.RecordCount > 0)
                {
                    result = Convert.ToDouble(rec.Fields.Item(0).Value);
                    rec.CleanMemory();
                }

                return result;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception whose InnerException holds the original
                // failure.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        ///  Returns single phrase of input list elements quoted with "N'" at the beginning and single "'" at the end.
        ///  Intended for use in sql string.
        /// </summary>
        /// <param name="values">List of string values to process</param>
        /// <returns>"N'FirstElement', N'SecondElement', N'ThirdElement'"</returns>
        private static string ProduceNvarcharListForSqlLikeCondition(List<string> values)
        {
            // Builds a comma-separated list of literals and then strips the trailing separator.
            // For example, ["A", "B's"] becomes "N'A', N'B''s', END", and removing ", END" leaves
            // "N'A', N'B''s'".
            string result = "";
            foreach (var s in values)
            {
                // Null entries become N''. Single quotes are doubled so that a value such as B's
                // stays inside its literal.
                result += string.Format("N'{0}', ", (s ?? string.Empty).Replace("'", "''"));
            }
            result += "END";
            // An empty input list has no comma before the marker, so the result is "END".
            // GetItemNames checks Count before calling this method.
            result = result.Replace(", END", "");
            return result;
        }

        [Log(AttributeExclude = false, AttributePriority = 1, Level = LogLevel.Debug)]
        public static Dictionary<string, string> GetItemNames(string token, List<string> itemCodes)
        {
            const string sqlQuery = @"SELECT ""ItemCode"", ""ItemName"" FROM ""OITM"" WHERE ""ItemCode"" IN ( {0} )";
            // The capacity of 1 is only a starting size; the dictionary grows as rows are added.
            Dictionary<string, string> resultDictionary = new Dictionary<string, string>(1);
            if (itemCodes.Count == 0)
            {
                return resultDictionary;
            }

            var itemCodesForSqlInCondition = ProduceNvarcharListForSqlLikeCondition(itemCodes);
            // insurance to not execute empty query
            if (string.IsNullOrEmpty(itemCodesForSqlInCondition))
            {
                return resultDictionary;
            }
            
            QueryManager queryManager = new QueryManager();
            // The IN list is inserted into the SQL text directly, not bound as parameters.
            queryManager.CommandText = string.Format(sqlQuery, itemCodesForSqlInCondition);
            using (var recordSet = queryManager.Execute(token))
            {
                int recordCount = recordSet.RecordCount;
                if (recordCount == 0)
                {
                    return resultDictionary;
                }
                // RecordCount is read once, and each pass reads the current row before MoveNext
                // advances to the next one. Codes with no matching row are simply absent from the
                // result.
                for (int i = 0; i < recordCount; i++)
                {
                    string itemCode = recordSet.Fields.Item("ItemCode").Value;
                    string itemName = recordSet.Fields.Item("ItemName").Value;
                    
                    // If the same ItemCode comes back more than once, the last row's name wins.
                    if (resultDictionary.ContainsKey(itemCode))
                    {
                        resultDictionary[itemCode] = itemName;
                    }
                    else
                    {
                        resultDictionary.Add(itemCode, itemName);
                    }

                    recordSet.MoveNext();
                }
                return resultDictionary;
            }
        }
        [Log(AttributeExclude = false, AttributePriority = 1, Level = LogLevel.Debug)]
        public static string GetItemName(string token, string itemCode)
        {
            try
            {
                // A null code returns an empty string before it reaches the dictionary lookup or
                // the database.
                if (itemCode == null)
                    return string.Empty;

                string itemName;
                bool ofEntry;
                // On a cache hit the method returns without querying, and a miss is not added back
                // to the cache here.
                ofEntry = ItemNames.TryGetValue(itemCode, out itemName);
                if (ofEntry)
                    return itemName;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields("ItemName");
                qm.SetSimpleWhereFields("ItemCode");
                var rec = qm.ExecuteSimpleParameters(token, itemCode);

                if (rec.RecordCount > 0)
                {
                    itemName = rec.Fields.Item(0).Value;
                }

                rec.CleanMemory();

                // When no row matches, this returns whatever the failed TryGetValue left in
                // itemName, not string.Empty as for a null code.
                return itemName;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        [Log(AttributeExclude = false, AttributePriority = 1, Level = LogLevel.Debug)]
        public static string GetItemUnitOfMesure(string token, string itemCode)
        {
            try
            {
                if (itemCode == null)
                    return string.Empty;

                string unitOfMesure;
                bool ofEntry;
                // Follows the same cache-then-query order as GetItemName, using the InventoryUOM
                // dictionary and the InvntryUom column.
                ofEntry = InventoryUOM.TryGetValue(itemCode, out unitOfMesure);
                if (ofEntry)
                    return unitOfMesure;


                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields("InvntryUom");
                qm.SetSimpleWhereFields("ItemCode");
                var rec = qm.ExecuteSimpleParameters(token, itemCode);

                if (rec.RecordCount > 0)
                {
                    unitOfMesure = rec.Fields.Item(0).Value;
                }

                rec.CleanMemory();

                // With no matching row, this returns the value the failed TryGetValue left in
                // unitOfMesure.
                return unitOfMesure;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
