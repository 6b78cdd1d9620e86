/*
 * Provides static costing lookups: a company-level flag, overhead figures for an item, an item's
 * price from a price list, and an item's costing-default revision code. Each method runs its own
 * query through QueryManager or CostingBaseQueries and shares no state, so they can be called in
 * any order. Empty input yields a neutral default, except in the revision lookup, which throws.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using System;


namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        /// <summary>
        /// Reads AutoITW from OADM; a query that returns no records counts as the setting being
        /// off.
        /// </summary>
        public static bool IsAutomaticAddingWarehousesEnabled()
        {
            using (var queryManager = new QueryManager { SimpleTableName = "OADM" })
            {
                queryManager.SetSimpleResultFields("AutoITW");
                using (var recordset = queryManager.ExecuteSimpleParameters(""))
                {
                    if (recordset.RecordCount == 0)
                    {
                        return false;
                    }
                    // True only when the field equals "Y"; any other value counts as disabled.
                    return recordset.Fields.Item("AutoITW").Value == "Y";
                }
            }
        }

        public static ItemGroupCostingData GetItemGroupCostingData(string itemCode, string Token)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                // A null or empty item code gets a default-constructed result without running a
                // query.
                return new ItemGroupCostingData();
            }
            var queries = new CostingBaseQueries();
            using (var recordset = queries.GetItemGroupCostingData(Token, itemCode))
            {
                try
                {
                    if (recordset.RecordCount == 0)
                    {
                        return new ItemGroupCostingData();
                    }
                    // Each cast expects a boxed double; any other type throws, and the catch below
                    // rethrows with the same message and the original as inner exception.
                    double fixedOvhd = (double)recordset.Fields.Item("U_FixedOvhd").Value;
                    double fixedOverheadPrct = (double)recordset.Fields.Item("U_FixOvhdPrc").Value;
                    double varOverhead = (double)recordset.Fields.Item("U_VarOvhd").Value;
                    double varOhdPrct = (double)recordset.Fields.Item("U_VarOvhdPrct").Value;
                    return new ItemGroupCostingData(fixedOvhd, fixedOverheadPrct, varOverhead, varOhdPrct);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        public static double GetPrice(string token, string itemCode, string priceListId)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(priceListId))
            {
                return 0.0;
            }
            // The codes "PP" and "EP" are remapped to the ids "-1" and "-2" before the lookup;
            // every other id passes through unchanged.
            if (priceListId == "PP")
            {
                priceListId = "-1";
            }
            else if (priceListId == "EP")
            {
                priceListId = "-2";
            }
            var queries = new CostingBaseQueries();
            // Any query failure is swallowed and reported as 0.0, the same value returned for
            // missing input, so callers cannot tell the two apart.
            try
            {
                return queries.GetPriceListPriceInLocalCurrency(token, itemCode, priceListId);
            }
            catch
            {
                return 0.0;
            }
        }

        internal static string GetCostingDefaultItemRevision(string token, string itemCode)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                // Unlike the other lookups, an empty item code is an error here.
                throw new Exception("Invalid item code.");
            }
            try
            {
                // Returns U_Code from @CT_PF_IDT1 for the row whose two listed fields match
                // itemCode and "Y", in that order.
                return QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_IDT1", "U_Code", new string[]
                            {
                                "U_ParentItemCode", "U_IsCostingDefault"
                            },
                        itemCode, "Y");
            }
            catch (Exception ex)
            {
                // Failures are rethrown with a prefixed message, keeping the cause as inner
                // exception.
                throw new Exception(string.Format("Item revisions retrieving failure: {0}", ex.Message), ex);
            }

        }
    }
}
