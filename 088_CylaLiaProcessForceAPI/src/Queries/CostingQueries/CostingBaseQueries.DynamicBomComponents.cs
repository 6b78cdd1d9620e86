/*
 * Builds and runs six dynamic costing queries. Each method creates a fresh QueryManager, whose
 * command text is looked up from QueryResourceManager under a key that matches the method's name.
 * It then executes that query with the caller's token and returns the resulting CTRecordset. The
 * methods share no state and need no particular call order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        
        public CTRecordset GetDynamicCostingResourceDetails(string token)
        {
            // The resource key is a literal string that must match the stored entry exactly, so
            // renaming the method leaves the query key unchanged.
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingResourceDetails")
            };
            // The token goes to Execute as given, and the result is returned without any checks or
            // handling here.
            return queryManager.Execute(token);
        }

        public CTRecordset GetDynamicCostingResources(string token)
        {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingResources")
            };
            return queryManager.Execute(token);
        }

        public CTRecordset GetDynamicCostingOperations(string token)
        {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingOperations")
            };
            return queryManager.Execute(token);
        }

        public CTRecordset GetDynamicCostingRoutings(string token)
        {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingRoutings")
            };
            return queryManager.Execute(token);
        }

        public CTRecordset GetDynamicCostingScraps(string token)
        {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingScraps")
            };
            return queryManager.Execute(token);
        }

        /// <summary>
        /// This follows the same pattern as the methods above, and only the resource key differs.
        /// </summary>
        public CTRecordset GetDynamicCostingCoproducts(string token)
        {
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDynamicCostingCoproducts")
            };
           return queryManager.Execute(token);
        }
    }
}
