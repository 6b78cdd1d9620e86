/*
 * Reads the active custom cost categories from a recordset returned by a costing query and copies
 * them into lists, either codes alone or code and name pairs with a leading default entry. Each
 * reader walks the recordset by its record count, advancing one row per pass, and releases it in a
 * finally block whether the copy succeeds or fails. The two item helpers pass their calls straight
 * through to ItemUtils.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    partial class CostingTools
    {
        /// <summary>
        /// Gets the custom cost categories.
        /// </summary>
        /// <param name="Token">The token.</param>
        public static List<string> GetCustomCostCategories(string Token)
        {
            try
            {
                // The recordset comes back already positioned for reading, so rows are consumed
                // from here in order.
                var rc = new CylaLia.ProcessForce.API.Queries.CostingQueries.CostingBaseQueries().GetCustomActiveCostCategories(Token);
                {
                    try
                    {
                        int recordCount = rc.RecordCount;
                        // With no records, a fresh empty list is returned and no field is read.
                        if (recordCount == 0)
                        {
                            return new List<string>();
                        }
                        else
                        {
                            List<string> list = new List<string>();
                            // The loop is bounded by RecordCount, so each pass reads the current
                            // row's U_CostCode and then MoveNext shifts to the next row for the
                            // following pass.
                            for (int i = 0; i < recordCount; i++)
                            {
                                list.Add(rc.Fields.Item("U_CostCode").Value);
                                rc.MoveNext();
                            }
                            return list;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading is rethrown as a plain Exception keeping the
                        // message, with the original as inner exception; the finally block still
                        // runs first.
                        throw new Exception(ex.Message, ex);
                    }
                    finally
                    {
                        // CleanMemory runs on the return path and the throw path alike, after the
                        // list has been filled.
                        rc.CleanMemory();
                    }
                }
            }
            catch (Exception)
            {
                // The outer catch rethrows unchanged, so the stack trace is kept.
                throw;
            }
        }
        /// <summary>
        /// Gets the custom cost categories with names.
        /// </summary>
        /// <param name="Token">The token.</param>
        public static List<Tuple<string,string>> GetCustomCostCategoriesWithNames(string Token)
        {
            try
            {
                var rc = new CylaLia.ProcessForce.API.Queries.CostingQueries.CostingBaseQueries().GetCustomActiveCostCategories(Token);
                {
                    try
                    {
                        int recordCount = rc.RecordCount;
                        var list = new List<Tuple<string,string>>();
                        // The ("000", "Default") pair is added before any record, so the list
                        // holds one more entry than the recordset; two categories give three
                        // entries, with the default at index 0.
                        list.Add(Tuple.Create("000", "Default"));
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Code and name are read from the same row before MoveNext, which
                            // keeps each pair matched.
                            var code = rc.Fields.Item("U_CostCode").Value;
                            var name = rc.Fields.Item("U_CostName").Value;
                            list.Add(Tuple.Create(code, name));
                            rc.MoveNext();
                        }
                        return list;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    finally
                    {
                        rc.CleanMemory();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the default warehouse.
        /// </summary>
        /// <param name="Token">The token.</param>
        /// <param name="itemCode">The item code.</param>
        public static string GetDefaultWarehouse(string Token,string itemCode)
        {
            try
            {
                // The value from ItemUtils is returned as is, and errors propagate unchanged.
                return CylaLia.Core.DI.Tools.ItemUtils.GetDefaultWarehouseForItem(Token, itemCode);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Determines whether the specified item is an inventory item.
        /// </summary>
        /// <param name="Token">The token.</param>
        /// <param name="itemCode">The item code.</param>
        public static bool IsInventoryItem(string Token, string itemCode)
        {
            try
            {
                // The bool from GetItemStockType is returned directly as the answer.
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemStockType(Token, itemCode);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
