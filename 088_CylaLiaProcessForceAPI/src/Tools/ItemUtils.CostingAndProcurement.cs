/*
 * Reads single values through QueryManager lookups: whether an item has positive on-hand quantity
 * in a warehouse, the Code of a cost category found by its cost code, and whether a configuration
 * flag equals "Y". Each method names a table, a result field and where fields, then executes with
 * the token followed by values in the same order as the where fields. Static setup creates the
 * container cache, and the cost data constructors start every cost entry at zero.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Costing
        {
            /// <summary>
            /// itemCode and warehouse bind to ItemCode and WhsCode by position, so their order must
            /// match SetSimpleWhereFields. Any exception during the query or read returns false
            /// instead of propagating.
            /// </summary>
            public static bool IsItemOnStock(string token, string itemCode, string warehouse)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITW";
                qm.SetSimpleResultFields("OnHand");
                qm.SetSimpleWhereFields("ItemCode", "WhsCode");

                try
                {
                    using (CTRecordset rs = qm.ExecuteSimpleParameters(token, itemCode, warehouse))
                    {
                        if (rs.RecordCount == 0)
                            return false;
                        // Zero or negative OnHand counts as not on stock, for example OnHand 0
                        // returns false.
                        if (rs.Fields.Item("OnHand").Value > 0)
                            return true;
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

            public static string GetCostCategoryTableCode(string token, string categoryCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OCCT";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_CostCode");

                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, categoryCode))
                {
                    // No matching row gives an empty string; this method has no catch, so query
                    // errors reach the caller.
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Runs once before any static member of Costing is used, so _containerCache exists
            /// before first access.
            /// </summary>
            static Costing()
            {
                _containerCache = new Dictionary<string, StructureMap.IContainer>();
            }

            public partial class ResourceCostingData
            {
                /// <summary>
                /// All four cost entries are non-null after construction, each with zero hour rate,
                /// fixed and variable cost.
                /// </summary>
                public ResourceCostingData()
                {
                    QueueCost = new ResourceCostEntry();
                    SetupCost = new ResourceCostEntry();
                    RunCost = new ResourceCostEntry();
                    StockCost = new ResourceCostEntry();
                }
            }

            public partial class ResourceCostEntry
            {
                public ResourceCostEntry()
                {
                    HourRate = 0D;
                    FixedCost = 0D;
                    VariableCost = 0D;
                }
            }
        }

        public partial class SubContracting
        {
            public static bool CreateProcurmentDocuments(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProCreateDocSchMOR");

                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    // Reads the first result column; only the value "Y" returns true.
                    return rs.Fields.Item(0).Value == "Y";
                }
            }
        }
    }
}
