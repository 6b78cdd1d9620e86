/*
 * Looks up and loads an item costing record by its item, revision and cost category, and keeps its
 * RolledCostPrecision lines in step with a set of routing codes. Get runs a parameterised query on
 * the @CT_PF_OITC table and loads the first matching Code through GetByKey. SynchronizeRoutings
 * edits the lines already loaded on this object. It deletes lines for removed routings, then
 * appends lines for added routings, either one per warehouse or a single ALL line depending on
 * IsItemCostManagedPerWarehouse. Failed line additions are gathered in the returned Result instead
 * of stopping the run.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Returns true only when a matching record exists and GetByKey returns 0. If any of the
        /// three arguments is null or empty, it returns false before the database is queried.
        /// </summary>
        public bool Get(string itemCode, string revisionCode, string costCategoryCode)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revisionCode) || string.IsNullOrEmpty(costCategoryCode)) return false;

            try
            {
                // Builds a select of Code from @CT_PF_OITC. The three arguments are bound in order
                // to U_ItemCode, U_RevCode and U_CostCategoryCode.
                QueryManager q = new QueryManager();
                q.SimpleTableName = "@CT_PF_OITC";
                q.SetSimpleResultFields("Code");
                q.SetSimpleWhereFields("U_ItemCode", "U_RevCode", "U_CostCategoryCode");
                using (var rs = q.ExecuteSimpleParameters(Token, itemCode, revisionCode, costCategoryCode))
                {
                    if (rs.RecordCount == 0) return false;
                    // Only the first matching row is read. Any nonzero GetByKey result is treated
                    // as a failed load.
                    if (GetByKey(rs.Fields.Item("Code").Value) != 0) return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query or the load is rethrown with the original kept as
                // the inner exception and its message appended to the new one.
                throw new Exception(string.Format("Item costing data retriving failed. {0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Works only on the lines currently loaded and saves nothing. Errors are collected, so one
        /// failed Add does not stop the remaining routings or warehouses.
        /// </summary>
        public Result SynchronizeRoutings(List<string> routingsToBeAdded, List<string> routingsToBeRemoved)
        {
            var result = new Result();
            // If either list is null, the result holds a single error and no line is touched.
            if (routingsToBeAdded == null || routingsToBeRemoved == null)
            {
                result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCosting_RoutingSynchronization_InvalidRoutingsToBeAddedOrToBeRemovedCollection")));
                return result;
            }

            // Remove existing routings
            if (routingsToBeRemoved.Count > 0)
            {
                // Walks backwards so that deleting the line at i does not shift lines not yet
                // visited. Walking forwards would skip the line after each deletion.
                for (int i = RolledCostPrecision.Count - 1; i >= 0; i--)
                {
                    RolledCostPrecision.SetCurrentLine(i);
                    if (routingsToBeRemoved.Contains(RolledCostPrecision.U_RtgCode))
                    {
                        RolledCostPrecision.DelRowAtPos(i);
                    }
                }
            }

            // Add new routings
            if (routingsToBeAdded.Count > 0)
            {
                // Remove empty row if exists
                for (int i = RolledCostPrecision.Count - 1; i >= 0; i--)
                {
                    RolledCostPrecision.SetCurrentLine(i);
                    // Drops lines flagged DS_IsUsed whose U_RtgCode is empty. The loop walks
                    // backwards for the same reason as the removal loop.
                    if (RolledCostPrecision.DS_IsUsed && string.IsNullOrEmpty(RolledCostPrecision.U_RtgCode))
                    {
                        RolledCostPrecision.DelRowAtPos(i);
                    }
                }

                // Add routing rows
                if (IsItemCostManagedPerWarehouse)
                {
                    var warehouses = GetWarehouses();

                    foreach (string rtg in routingsToBeAdded)
                    {
                        // Per-warehouse costing with no warehouses returned still gives each
                        // routing one line. No U_WhsCode is set here, and the price is looked up
                        // with an empty warehouse code.
                        if (warehouses.Count == 0)
                        {
                            double costingPrice = 0;
                            // The price is looked up only for valuation method S with cost
                            // category 000. Otherwise the cost fields keep whatever the line
                            // already holds.
                            if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                            {
                                costingPrice = CostingTools.GetCostingPrice(Token, U_ItemCode, "");
                            }

                            // Each new row is written onto the last line before Add is called. A
                            // return other than 1 adds an error naming the routing.
                            RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                            RolledCostPrecision.U_Use = "Y";
                            RolledCostPrecision.U_RtgCode = rtg;
                            if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                            {
                                // The same double price is converted to decimal and written to all
                                // four cost fields.
                                decimal ccpp = Convert.ToDecimal(costingPrice);
                                RolledCostPrecision.ATLMaterial = ccpp;
                                RolledCostPrecision.ATLTotal = ccpp;
                                RolledCostPrecision.TCMaterial = ccpp;
                                RolledCostPrecision.TCTotal = ccpp;
                            }
                            if (RolledCostPrecision.Add() != 1) result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_RoutingSynchronizationFailure", rtg)));
                        }
                        else
                        {
                            // Adds one line per routing and warehouse pair. For example, 2
                            // routings and 3 warehouses give 6 Add calls, and each failure names
                            // both codes.
                            foreach (string whs in warehouses)
                            {
                                double costingPrice = 0;
                                if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                                {
                                    costingPrice = CostingTools.GetCostingPrice(Token, U_ItemCode, whs);
                                }

                                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                                RolledCostPrecision.U_Use = "Y";
                                RolledCostPrecision.U_WhsCode = whs;
                                RolledCostPrecision.U_RtgCode = rtg;
                                if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                                {
                                    decimal ccpp = Convert.ToDecimal(costingPrice);
                                    RolledCostPrecision.ATLMaterial = ccpp;
                                    RolledCostPrecision.ATLTotal = ccpp;
                                    RolledCostPrecision.TCMaterial = ccpp;
                                    RolledCostPrecision.TCTotal = ccpp;
                                }
                                if (RolledCostPrecision.Add() != 1) result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_RoutingWarehouseSynchronizationFailure", rtg, whs)));
                            }
                        }
                    }
                }
                else
                {
                    // Without per-warehouse costing, each routing gets exactly one line.
                    foreach (string rtg in routingsToBeAdded)
                    {
                        double costingPrice = 0;
                        if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                        {
                            costingPrice = CostingTools.GetCostingPrice(Token, U_ItemCode, "");
                        }

                        RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                        RolledCostPrecision.U_Use = "Y";
                        // The literal warehouse code ALL stands in for a specific warehouse on
                        // these lines.
                        RolledCostPrecision.U_WhsCode = "ALL";
                        RolledCostPrecision.U_RtgCode = rtg;
                        if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                        {
                            decimal ccpp = Convert.ToDecimal(costingPrice);
                            RolledCostPrecision.ATLMaterial = ccpp;
                            RolledCostPrecision.ATLTotal = ccpp;
                            RolledCostPrecision.TCMaterial = ccpp;
                            RolledCostPrecision.TCTotal = ccpp;
                        }
                        if (RolledCostPrecision.Add() != 1) result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_RoutingSynchronizationFailure", rtg)));
                    }
                }

                // Leaves the last line current after all the additions.
                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
            }
            else
            {
                // When there is nothing to add, placeholder lines are appended only if the single
                // line present is not flagged DS_IsUsed. These placeholders carry no routing code:
                // one per warehouse, or one ALL line.
                if (RolledCostPrecision.Count == 1)
                {
                    RolledCostPrecision.SetCurrentLine(0);
                    if (!RolledCostPrecision.DS_IsUsed)
                    {
                        // Add special "empty" row - for warehouse / none warehouse planning
                        if (IsItemCostManagedPerWarehouse)
                        {
                            // If no warehouses are returned, this adds no lines and records no
                            // error.
                            foreach (var whs in GetWarehouses())
                            {
                                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                                RolledCostPrecision.U_WhsCode = whs;
                                RolledCostPrecision.U_Use = "Y";
                                // The price stays 0 and the cost fields are left untouched unless
                                // the valuation method is S with cost category 000.
                                decimal ccpp = 0;
                                if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                                {
                                    ccpp = Convert.ToDecimal(CostingTools.GetCostingPrice(Token, U_ItemCode, whs));
                                    RolledCostPrecision.ATLMaterial = ccpp;
                                    RolledCostPrecision.ATLTotal = ccpp;
                                    RolledCostPrecision.TCMaterial = ccpp;
                                    RolledCostPrecision.TCTotal = ccpp;
                                }
                                // This error does not name the warehouse, so several failures
                                // produce identical messages.
                                if (RolledCostPrecision.Add() != 1) result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_WarehouseSynchronizationFailure")));
                            }
                        }
                        else
                        {
                            RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
                            RolledCostPrecision.U_Use = "Y";
                            RolledCostPrecision.U_WhsCode = "ALL";
                            decimal ccpp = 0;
                            if (DS_ItemValuationMethod == "S" && U_CostCategoryCode == "000")
                            {
                                ccpp = Convert.ToDecimal(CostingTools.GetCostingPrice(Token, U_ItemCode, ""));
                                RolledCostPrecision.ATLMaterial = ccpp;
                                RolledCostPrecision.ATLTotal = ccpp;
                                RolledCostPrecision.TCMaterial = ccpp;
                                RolledCostPrecision.TCTotal = ccpp;
                            }
                            // This failure message names neither a routing nor a warehouse.
                            if (RolledCostPrecision.Add() != 1) result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ItemCostingSynchronization_NoneSynchronizationFailure")));
                        }
                    }
                }

                // The last line is left current whether or not anything was added.
                RolledCostPrecision.SetCurrentLine(RolledCostPrecision.Count - 1);
            }

            return result;
        }
    }
}
