/*
 * Fetches the edges and nodes of a batch trace as two separate recordsets. Each method loads a
 * named SQL text from the resource manager into a fresh QueryManager and runs it with the caller's
 * token. Neither method adds parameters, so the stored SQL needs none beyond what the token
 * supplies.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    [Log(AttributePriority = 2)]
    public class HAHAItemDetailsQueries : ItemDetailsBaseQuerties, IItemDetailsQueries
    {

        public CTRecordset GetBatchTraceEdges(string token)
        {
            var results = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchTraceEdges")
            };
            // The token is passed straight to Execute; this class does not check or change it.
            return results.Execute(token);
        }

        public CTRecordset GetBatchTraceNodes(string token)
        {
            var results = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchTraceNodes")
            };
            return results.Execute(token);
        }
    }
}
