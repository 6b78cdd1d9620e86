/*
 * Runs named query texts, looked up from a resource store, to read costing data for
 * synchronization and to update account costing for one MOR entry. Each method builds a fresh
 * QueryManager, sets its CommandText from the resource name, adds any named parameters, then runs
 * it with the caller's token and returns the resulting recordset. The methods share no state
 * between calls.
 */
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public CylaLia.Core.DI.Database.CTRecordset GetItemCostingToSynchronize(string token)
        {
            // No parameters are added, so the stored query runs as written.
            return new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetItemCostingToSynchronize")
            }.Execute(token);
        }
        public CylaLia.Core.DI.Database.CTRecordset GetResourceCostingToSynchronize(string token)
        {
            return new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetResourceCostingToSynchronize")
            }.Execute(token);
        }
        public CylaLia.Core.DI.Database.CTRecordset GetWarehousesToSynchronize(string token, string itemCode)
        {
            var temp = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetWarehousesToSynchronize")
            };
            // The item code is added before Execute so that it is in place when the query runs.
            temp.AddParameter("ItemCode", itemCode);
            return temp.Execute(token);
        }
        public CylaLia.Core.DI.Database.CTRecordset GetFixedVariableValueForItem(string token, string ItemCode, string WhsCode, string RevCode)
        {
            var temp = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetFixedVariableValueForItem")
            };
            // The parameters are added in a different order from the method's arguments.
            temp.AddParameter("ItemCode", ItemCode);
            temp.AddParameter("RevCode", RevCode);
            temp.AddParameter("WhsCode", WhsCode);
            return temp.Execute(token);
        }
        public CylaLia.Core.DI.Database.CTRecordset UpdateAccountCostingOnSpecificMOR(string token, int MORDocEntry)
        {
            var temp = new CylaLia.Core.DI.Database.QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("UpdateAccountCostingOnSpecificMOR")
            };
            // For this update, the method returns whatever recordset Execute yields.
            temp.AddParameter("MORDocEntry", MORDocEntry);
            return temp.Execute(token);
        }
    }
}
