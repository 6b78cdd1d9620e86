/*
 * Loads named SQL text from the query resource store, binds one parameter to it and runs it with
 * the caller's token, returning the resulting recordset. The three MOR relation queries share one
 * shape, each taking a list of item codes.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {

        public CTRecordset MORRelationsAssignParent(string Token, List<string> itemCodes)
        {
            // The key string is the only link between this method and its SQL text, so it must
            // match a stored query name.
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORRelationsAssignParent") };

            // The whole list is passed through GenerateSqlInStatment and bound as one itemCodes
            // value rather than item by item.
            queryManager.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return queryManager.Execute(Token);
        }

        public CTRecordset MORRelationsCreateChild(string Token, List<string> itemCodes)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORRelationsCreateChild") };

            queryManager.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return queryManager.Execute(Token);
        }

        public CTRecordset MORRelationsCreateParent(string Token, List<string> itemCodes)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORRelationsCreateParent") };

            queryManager.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return queryManager.Execute(Token);
        }

        public CTRecordset GetPDCTilesToSynchronize(string Token, int docEntry)
        {
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetPDCTilesToSynchronize") };
            // Unlike the methods above, this query binds a single integer under DocEntry rather
            // than a list.
            queryManager.AddParameter("DocEntry", docEntry);
            return queryManager.Execute(Token);
        }

    }
}
