/*
 * Loads a named query text for dynamic costing of serial- and batch-managed items, wraps it in a
 * fresh QueryManager, binds any item or warehouse parameters and executes it under the caller's
 * token. Each method builds its own QueryManager, so calls share no query state and can run in any
 * order. The warehouse variants differ from the plain ones only by resource key and, for the price
 * lookup, an extra WhsCode parameter.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public CTRecordset GetDynamicCostingSerialBatchItemsManagedByWarehouse(string token)
        {
            // The key passed here selects the query text, so it must match a resource entry
            // exactly.
            string queryString = QueryResourceManager.GetResurce("GetDynamicCostingSerialBatchItemsManagedByWarehouse");
            var queryManager = new QueryManager
            {
                CommandText = queryString
            };
            CTRecordset ret = queryManager.Execute(token);
            return ret;
        }

        public CTRecordset GetDynamicCostingSerialBatchItems(string token)
        {
            string queryString = QueryResourceManager.GetResurce("GetDynamicCostingSerialBatchItems");
            var queryManager = new QueryManager
            {
                CommandText = queryString
            };
            CTRecordset ret = queryManager.Execute(token);
            return ret;
        }

        public CTRecordset GetDynamicCostingSerialBatchPrice(string token, string itemCode)
        {
            string queryString = QueryResourceManager.GetResurce("GetDynamicCostingSerialBatchPrice");
            var queryManager = new QueryManager
            {
                CommandText = queryString
            };
            // Parameters are bound by name, so "ItemCode" has to match the name used in the loaded
            // query text.
            queryManager.AddParameter("ItemCode", itemCode);
            CTRecordset ret = queryManager.Execute(token);
            return ret;
        }

        public CTRecordset GetDynamicCostingSerialBatchPriceManagedByWarehouse(string token, string itemCode, string warehouseCode)
        {
            string queryString = QueryResourceManager.GetResurce("GetDynamicCostingSerialBatchPriceManagedByWarehouse");
            var queryManager = new QueryManager
            {
                CommandText = queryString
            };
            queryManager.AddParameter("ItemCode", itemCode);
            // Both parameters must be added before Execute so the executed query receives them.
            queryManager.AddParameter("WhsCode", warehouseCode);
            CTRecordset ret = queryManager.Execute(token);
            return ret;
        }

        /// <summary>
        /// Takes only an item code and has no warehouse-specific counterpart.
        /// </summary>
        public CTRecordset GetDynamicCostingLastPurchasePriceInSystemCurrency(string token, string itemCode)
        {
            string queryString = QueryResourceManager.GetResurce("GetDynamicCostingLastPurchasePriceInSystemCurrency");
            var queryManager = new QueryManager
            {
                CommandText = queryString
            };
            queryManager.AddParameter("ItemCode", itemCode);

            CTRecordset ret = queryManager.Execute(token);
            return ret;
        }
    }
}
