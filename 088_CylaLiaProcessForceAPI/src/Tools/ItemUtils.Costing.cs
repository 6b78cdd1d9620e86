/*
 * Builds zero-valued resource cost records and answers two costing lookups: whether an item has a
 * positive on-hand quantity in a warehouse, and which table code belongs to a cost category. Both
 * lookups set up a QueryManager with a table, one result field and its where fields. They then
 * pass the values by position, in the same order as the where fields.
 */
using CylaLia.Core.DI.Database;
using StructureMap;
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils


        {
        public partial class Costing
        {
            #region shared

            public partial class ResourceCostEntry
            {
                /// <summary>
                /// Each rate and cost starts at 0.0, so an entry that is never filled adds nothing
                /// to a total.
                /// </summary>
                public ResourceCostEntry()
                {
                    this.HourRate = 0.0;
                    this.FixedCost = 0.0;
                    this.VariableCost = 0.0;
                }
            }

            public partial class ResourceCostingData
            {
                /// <summary>
                /// All four phase entries (queue, setup, run, stock) are created here, so callers
                /// can set their fields without null checks.
                /// </summary>
                public ResourceCostingData()
                {
                    this.QueueCost = new ItemUtils.Costing.ResourceCostEntry();
                    this.SetupCost = new ItemUtils.Costing.ResourceCostEntry();
                    this.RunCost = new ItemUtils.Costing.ResourceCostEntry();
                    this.StockCost = new ItemUtils.Costing.ResourceCostEntry();
                }
            }



            public static bool IsItemOnStock(string token, string itemCode, string warehouse)
            {
                try
                {
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "OITW";
                    queryManager.SetSimpleResultFields("OnHand");
                    // The where fields match the arguments below by position: itemCode goes to
                    // ItemCode and warehouse goes to WhsCode.
                    queryManager.SetSimpleWhereFields("ItemCode", "WhsCode");

                    using (var record = queryManager.ExecuteSimpleParameters(token, itemCode, warehouse))
                    {
                        if (record.RecordCount == 0)
                            return false;

                        // Only a strictly positive quantity counts, so an OnHand of 0 or -2 gives
                        // false.
                        if (record.Fields.Item("OnHand").Value > 0)
                            return true;

                        return false;
                    }
                }
                catch (Exception exc)
                {
                    // Any exception from building or running the query is reported as not on
                    // stock.
                    return false;
                }
            }

            public static string GetCostCategoryTableCode(string token, string categoryCode) 
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OCCT";
                queryManager.SetSimpleResultFields("Code");
                queryManager.SetSimpleWhereFields("U_CostCode");

                using (var record = queryManager.ExecuteSimpleParameters(token, categoryCode))
                {
                    // An unknown category gives an empty string. There is no catch here, so query
                    // errors reach the caller.
                    if (record.RecordCount == 0)
                        return "";

                    return record.Fields.Item("Code").Value;
                }
            }
            #endregion

            /// <summary>
            /// Runs once before Costing is first used, so the container cache starts empty.
            /// </summary>
            static Costing()
            {
                _containerCache = new Dictionary<string, IContainer>();
            }
        }
    }
}
