/*
 * Runs named SQL queries from the query resource store and returns each result as a CTRecordset.
 * Every method creates a fresh QueryManager, sets its command text from a resource key and
 * executes it with the caller's token. Two methods splice a caller-supplied value into the
 * resource text first, and one runs on a connection the caller passes in.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using PostSharp.Patterns.Diagnostics;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        [Log]
        public CTRecordset GetRollUpAllowedItems(string token, string sqlItems)
        {
            var query = new QueryManager();
            // sqlItems is inserted as raw text at the resource's {0} placeholder, so it must
            // already be a valid SQL fragment.
            query.CommandText = string.Format(QueryResourceManager.GetResurce("GetRollUpAllowedItems"), sqlItems);
            return query.Execute(token);
        }

        [Log]
        public CTRecordset GetRollUpAllowedItems2(string token, string tablename, DbConnection connection)
        {
            var query = new QueryManager();
            // The query runs on the caller's connection, so the table named by tablename must be
            // reachable there.
            query.SetConnection(connection);
            query.CommandText = string.Format(QueryResourceManager.GetResurce("GetRollUpAllowedItemsTAble"), tablename);
            return query.Execute(token);
        }

        [Log]
        public CTRecordset GetRestoreMaxRolledCostsPrecisionLineNoIds(string token)
        {
            var query = new QueryManager();
            // Parameterless resource text is used unchanged, with no formatting step.
            query.CommandText = QueryResourceManager.GetResurce("GetRestoreMaxRolledCostsPrecisionLineNoIds");
            return query.Execute(token);
        }

        [Log]
        public CTRecordset GetRestoreMaxCostingDetailsLineNoIds(string token)
        {
            var query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("GetRestoreMaxCostingDetailsLineNoIds");
            return query.Execute(token);
        }

        [Log]
        public CTRecordset GetRestoreRolledCostsData(string token)
        {
            var query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("GetRestoreRolledCostsData");
            return query.Execute(token);
        }

        [Log]
        public CTRecordset GetRestoreItemCostingEntriesToDelete(string token)
        {
            var query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("GetRestoreItemCostingEntriesToDelete");
            return query.Execute(token);
        }
    }
}
