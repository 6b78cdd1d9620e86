/*
 * Reads the resource cost rows returned for the roll-up's token and cost categories and groups
 * them into one cost object per resource and cost category. Each row becomes an entry filled from
 * its overhead and rate fields and filed under a cost type mapped from a short code. The container
 * supplies the roll-up state and creates the cost and entry objects.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using CylaLia.ProcessForce.API.Queries;
using System.Collections.Generic;
using StructureMap;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.DataProviders
{
    public class ResourceCostsDataProvider : ICostingDataProvider<ResourceCosingKey, IResourceCost>
    {
        public Dictionary<ResourceCosingKey, IResourceCost> CollectData(IContainer container)
        {
            var rollUpProvider = container.GetInstance<RollUpDataProvider>();
            var parameters = container.GetInstance<RollUpParameters>();

            var costings = new Dictionary<ResourceCosingKey, IResourceCost>();
            // The record set is disposed when the loop ends; rows are walked by count, with
            // MoveNext advancing the cursor.
            using (var records = Query.CostingQueries.GetAllResourceCosts(rollUpProvider.Token, parameters.CostCategories))
            {
                for (var i = 0; i < records.RecordCount; i++)
                {
                    var costCategory = (string)records.Fields.Item("U_CostCategoryCode").Value;
                    var key = new ResourceCosingKey((string)records.Fields.Item("U_RscCode").Value, costCategory);
                    IResourceCost costing = null;
                    // Rows sharing a resource code and cost category reuse one cost object, so an
                    // "RT" row and an "ST" row for the same resource land together.
                    if (costings.TryGetValue(key, out costing) == false)
                    {
                        costing = container.GetInstance<IResourceCost>();
                        costing.Key = key;
                        costings.Add(key, costing);
                    }

                    var entry = container.GetInstance<IResourceCostingEntry>();

                    // Each cast unboxes the field value, so a field not holding a decimal throws
                    // InvalidCastException.
                    entry.FixedOverhead = (decimal)records.Fields.Item("U_FixOH").Value;
                    entry.FixedOverheadOther = (decimal)records.Fields.Item("U_FixOHOther").Value;
                    entry.FixedOverheadPercentage = (decimal)records.Fields.Item("U_FixOHPrct").Value;
                    entry.HourlyRate = (decimal)records.Fields.Item("U_HourRate").Value;
                    entry.VariableOverhead = (decimal)records.Fields.Item("U_VarOH").Value;
                    entry.VariableOverheadOther = (decimal)records.Fields.Item("U_VarOHOther").Value;
                    entry.VariableOverheadPercentage = (decimal)records.Fields.Item("U_VarOHPrct").Value;
                    entry.CostType = GetCostType(records.Fields.Item("U_CostType").Value);
                    costing.Costs.Add(entry.CostType, entry);

                    // Without this the loop would re-read the first row RecordCount times.
                    records.MoveNext();
                }
            }

            return costings;
        }

        private ResourceCostType GetCostType(string value)
        {
            switch(value)
            {
                case "QT": return ResourceCostType.QueueTime;
                case "RT": return ResourceCostType.RunTime;
                case "ST": return ResourceCostType.SetupTime;
                case "TT": return ResourceCostType.StockTime;
                // Any other code, including null, maps to Unknown rather than failing.
                default: return ResourceCostType.Unknown;
            }
        }


    }
}
