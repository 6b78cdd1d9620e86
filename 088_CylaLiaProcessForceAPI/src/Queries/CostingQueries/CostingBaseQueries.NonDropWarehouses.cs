/*
 * Each method builds a new QueryManager, loads its command text from the query resources by key,
 * binds any arguments as named parameters and returns the recordset that Execute yields for the
 * caller's token. The methods keep no state between calls, so they can be called in any order.
 */
using CylaLia.ProcessForce.API.Resources.Costing;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        /// <summary>
        /// AttributeExclude = false makes this Log attribute add logging rather than remove it, and
        /// the priority sets its order among multicast attributes.
        /// </summary>
        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset GetNonDropWarehouses(string token)
        {
            // The resource key must match a stored query entry exactly.
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetNonDropWarehouses") };
            return qm.Execute(token);
        }

        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset GetItemNonDropShipWarehouses(string token, string itemCode)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetItemNonDropShipWarehouses") };
            // The name "ItemCode" must match the parameter the stored query text expects.
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset GetRollUpOrderForSapHana(string token)
        {
            QueryManager qm = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetRollUpOrderForSapHana")};

            return qm.Execute(token);
        }

        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset GetItemCostForCostCategory000(string token, string itemCode, string revCode, string whsCode)
        {
            QueryManager qm = new QueryManager {CommandText = QueryResourceManager.GetResurce("GetItemCostForCostCategory000")};
            // All three parameter names must match those the stored query refers to.
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            qm.AddParameter("Warehouse", whsCode);
            return qm.Execute(token);
        }

        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset DetectChangesOnCostingProperties(string token, int itemGroup)
        {
            QueryManager qm=new QueryManager {CommandText = QueryResourceManager.GetResurce("DetectChangesOnCostingProperties")};
            // The item group is bound as an int, not as a string.
            qm.AddParameter("Group", itemGroup);
            return qm.Execute(token);
        }

        [Log(AttributeExclude = false, AttributePriority = 1)]
        public CTRecordset GetResourceCostingRestoreData(string token)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetResourceCostingRestoreData") };
            return qm.Execute(token);
        }
    }
}
