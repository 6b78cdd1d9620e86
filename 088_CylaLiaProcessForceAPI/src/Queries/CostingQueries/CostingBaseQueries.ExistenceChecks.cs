/*
 * Runs five costing queries that differ only in which stored command text they use and which
 * arguments they bind. Each method builds a fresh QueryManager, fetches its command text by key
 * from QueryResourceManager, adds its arguments as named parameters and executes with the caller's
 * token. The CTRecordset comes back unchanged, so reading it is left to the caller.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using PostSharp.Patterns.Common;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.RecordBuilders;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {

        [LogAttribute("extreeme")]
        public CTRecordset GetRollUpOrder(string token)
        {
            // A new QueryManager on each call keeps command text and parameters from one query out
            // of the next.
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetRollUpOrder")
            };
            // This query binds no parameters, so only the token is passed on.
            return queryManager.Execute(token);
        }

        [LogAttribute("extreeme")]
        public CTRecordset GetBillOfMaterialsRoutings(string token, string itemCode, string revCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialsRoutings")
            };
            // Binding is by name, so these names must match the placeholders in the stored command
            // text; itemCode and revCode are passed on without any null or empty check.
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("Revision", revCode);
            return queryManager.Execute(token);
        }

        [LogAttribute("extreeme")]
        public CTRecordset BillOfMaterialsExists(string token, string itemCode, string revCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("BillOfMaterialsExists")
            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("Revision", revCode);
            return queryManager.Execute(token);
        }

        [LogAttribute("extreeme")]
        public CTRecordset ItemCostingExists(string token, string itemCode, string revCode, string costCategory)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("ItemCostingExists")
            };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("Revision", revCode);
            // The extra CostCategory parameter narrows the check to one cost category for the item
            // and revision.
            queryManager.AddParameter("CostCategory", costCategory);
            return queryManager.Execute(token);
        }

        [LogAttribute("extreeme")]
        public CTRecordset ResourceCostingExists(string token, string rscCode, string costCategory)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("ResourceCostingExists")
            };
            // Resources are matched on RscCode and CostCategory only, with no revision parameter.
            queryManager.AddParameter("RscCode", rscCode);
            queryManager.AddParameter("CostCategory", costCategory);
            return queryManager.Execute(token);
        }
    }
}
