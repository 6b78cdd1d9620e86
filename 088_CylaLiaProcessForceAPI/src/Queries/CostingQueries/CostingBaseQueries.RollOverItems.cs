/*
 * Runs costing lookups against the database, one method per stored query text. Each method builds
 * a fresh QueryManager, loads its command text from QueryResourceManager keyed by the method's own
 * name, binds its arguments as named parameters and executes with the caller's token, returning
 * the resulting CTRecordset. No state is kept between calls, so they can run in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        [Log("detailed")]
        internal CTRecordset GetCustomActiveCostCategories(string token)
        {
            QueryManager queryManager = new QueryManager();

            // The resource key comes from nameof, so renaming this method also changes which query
            // text is loaded.
            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetCustomActiveCostCategories));

            // The token is handed straight to Execute; nothing here checks it or the returned
            // recordset.
            var result = queryManager.Execute(token);

            return result;
        }

        [Log("detailed")]
        internal CTRecordset GetItemGroupCostingData(string token, string itemCode)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetItemGroupCostingData));
            queryManager.AddParameter("ItemCode", itemCode);

            var result = queryManager.Execute(token);

            return result;
        }

        [Log("extreeme")]
        public CTRecordset GetRollOverItems(string token, string fromItem, string toItem, string dumbItem)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetRollOverItems));
            queryManager.AddParameter("FromItem", fromItem);
            queryManager.AddParameter("ToItem", toItem);
            queryManager.AddParameter("DumbItem", dumbItem);

            var result = queryManager.Execute(token);

            return result;
        }

        [Log("extreeme")]
        public CTRecordset GetRollOverItemsMatchingGroup(string token, string fromItem, string toItem, int group, string dumbItem)
        {
            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce(nameof(GetRollOverItemsMatchingGroup));
            queryManager.AddParameter("FromItem", fromItem);
            queryManager.AddParameter("ToItem", toItem);
            // Group is bound as an int, unlike the string parameters around it.
            queryManager.AddParameter("Group", group);
            queryManager.AddParameter("DumbItem", dumbItem);

            var result = queryManager.Execute(token);

            return result;
        }

        [Log("extreeme")]
        public CTRecordset GetRollOverItemsMatchingProperties(string token, string fromItem, string toItem, string properties, string dumbItem)
        {
            QueryManager queryManager = new QueryManager();

            // The properties string goes into the command text itself through string.Format
            // instead of as a parameter, so the resource text needs a matching format placeholder;
            // any stray unescaped brace in that text makes Format throw FormatException.
            queryManager.CommandText = string.Format(QueryResourceManager.GetResurce(nameof(GetRollOverItemsMatchingProperties)), properties);
            queryManager.AddParameter("FromItem", fromItem);
            queryManager.AddParameter("ToItem", toItem);
            queryManager.AddParameter("DumbItem", dumbItem);

            var result = queryManager.Execute(token);

            return result;
        }
    }
}
