/*
 * Reads costing master data for an item: its revision codes, the distinct routing codes of a bill
 * of materials for an item and revision, and whether a bill of materials or an item costing record
 * exists. Each method runs one query with the caller's token, then reads or checks the returned
 * recordset and releases it through a using block or CleanMemory in a finally. Errors raised while
 * querying or reading are wrapped in a new exception whose message adds a prefix to the inner
 * message. The input checks differ: empty arguments throw in three methods but give an empty list
 * in GetBomRoutings.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        #region Costing tools

        internal static List<string> GetItemRevisions(string token, string itemCode)
        {
            try
            {
                // This check sits outside the inner try, so its message reaches the caller without
                // the retrieval-failure prefix.
                if (string.IsNullOrEmpty(itemCode)) throw new Exception("Invalid item code.");

                var revisions = new List<string>();

                QueryManager queryManager;
                CTRecordset recordset;

                try
                {
                    queryManager = new QueryManager
                    {
                        SimpleTableName = "@CT_PF_IDT1"
                    };
                    queryManager.SetSimpleResultFields(new  string[] {"U_Code" });
                    // One where field pairs with the single itemCode parameter passed to
                    // ExecuteSimpleParameters below.
                    queryManager.SetSimpleWhereFields(new string[] { "U_ParentItemCode" });

                    recordset = queryManager.ExecuteSimpleParameters(token, itemCode) as CTRecordset;

                    using (recordset)
                    {
                        if (recordset.RecordCount == 0) return new List<string>();

                        // MoveNext after each read advances the cursor; without it every entry
                        // would repeat the first row's code.
                        for (var i = 0; i < recordset.RecordCount; i++)
                        {
                            revisions.Add(recordset.Fields.Item("U_Code").Value);
                            recordset.MoveNext();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // For example, an inner "timeout" becomes "Item revisions retrieving failure:
                    // timeout", and the original is kept as the inner exception.
                    throw new Exception($"Item revisions retrieving failure: {exception.Message}", exception);
                }

                return revisions;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other methods here, the token comes last in this signature.
        /// </summary>
        internal static List<string> GetBomRoutings(string itemCode, string revision, string Token)
        {
            try
            {
                // A missing item code or revision gives an empty list instead of an exception.
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision)) return new List<string>();

                var recordset = new CostingBaseQueries().GetBillOfMaterialsRoutings(Token, itemCode, revision);
                try
                {
                    var recordsCount = recordset.RecordCount;
                    if (recordsCount == 0) return new List<string>();

                    var routings = new List<string>();
                    for (var i = 0; i < recordsCount; i++)
                    {
                        string routing = recordset.Fields.Item("U_RtgCode").Value;
                        // Empty codes and repeats are skipped while first-seen order is kept, so
                        // rows A, "", A, B give [A, B].
                        if (!string.IsNullOrEmpty(routing) && !routings.Contains(routing)) routings.Add(routing);
                        recordset.MoveNext();
                    }

                    return routings;
                }
                catch (Exception exception)
                {
                    throw new Exception($"Bill of materials routings retrieving failure: {exception.Message}", exception);
                }
                finally
                {
                    // Runs on every exit, including the early return for zero rows.
                    recordset.CleanMemory();
                }
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the first field of the first row as a count and returns true only when it is above
        /// zero; no rows counts as false.
        /// </summary>
        internal static bool BillOfMaterialsExists(string itemCode, string revision, string Token)
        {
            try
            {
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision)) throw new Exception("Item code and revision must be defined for bill of materials checking.");

                var recordset = new CostingBaseQueries().BillOfMaterialsExists( Token , itemCode , revision);
                try
                {
                    if (recordset.RecordCount == 0) return false;

                    // A first field of 3 gives true, and 0 gives false.
                    if (recordset.Fields.Item(0).Value > 0) return true;

                    return false;
                }
                catch (Exception exception)
                {
                    throw new Exception($"Bill of materials existence checking failed: {exception.Message}", exception);
                }
                finally
                {
                    recordset.CleanMemory();
                }
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same count check as BillOfMaterialsExists, with the cost category added to
        /// both the input check and the query.
        /// </summary>
        internal static bool ItemCostingExists(string token,string itemCode, string revision, string costCategory)
        {
            try
            {
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revision) || string.IsNullOrEmpty(costCategory)) throw new Exception("Item code, revision and cost category must be defined for item costing checking.");

                var recordset = new CostingBaseQueries().ItemCostingExists(token, itemCode , revision, costCategory);
                try
                {
                    if (recordset.RecordCount == 0) return false;

                    if (recordset.Fields.Item(0).Value > 0) return true;

                    return false;
                }
                catch (Exception exception)
                {
                    throw new Exception($"Item costing existence checking failed: {exception.Message}", exception);
                }
                finally
                {
                    // The recordset is released on every path, whether the method returns or
                    // throws.
                    recordset.CleanMemory();
                }
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        #endregion
    }
}
