/*
 * Counts open documents for an item revision by running a resource-stored query with item code and
 * revision parameters, then reading its cnt column.
 */
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        public int GetCountOpenedDocumentsForObsoleteRevision(string token, string itemCode, string revision)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetCountOpenedDocumentsForObsoleteRevision");

            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revision);

            int cnt = 0;

            using (var rs = qm.Execute(token))
            {
                // Only a result with exactly one row is read; zero or several rows leave cnt at 0,
                // the same as a real count of zero.
                if (rs.RecordCount == 1)
                {
                    cnt = rs.Fields.Item("cnt").Value;
                }
            }

            return cnt;
        }
    }
}
