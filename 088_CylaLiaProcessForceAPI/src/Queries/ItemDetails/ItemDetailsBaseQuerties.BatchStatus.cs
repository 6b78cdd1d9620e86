/*
 * Item-detail lookups that each run one stored SQL text against the database and return the
 * resulting recordset. Every method takes the query whose resource key matches its own name, binds
 * a single code value as a parameter and executes it under the caller's token. Each call builds
 * its own QueryManager, so no state is shared between calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        public CTRecordset GetRevisionDetailsByBomCode(string Token,string BomCode)
        {
            // The query text comes from resources unchanged; BomCode is passed only as a
            // parameter, never spliced into the text.
            string Query = QueryResourceManager.GetResurce("GetRevisionDetailsByBomCode");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = Query;
            queryManager.AddParameter("BomCode", BomCode);
            // Execution happens only after the text and parameter are set on this fresh manager;
            // Token is handed straight through without checks here.
            var rs = queryManager.Execute(Token);
            return rs;
        }
    

  /// <summary>
  /// Same shape as the BOM lookup, but keyed by ItemCode.
  /// </summary>
  public CTRecordset GetItemDetailsBatchQueue(string Token, string ItemCode)
        {
            string Query = QueryResourceManager.GetResurce("GetItemDetailsBatchQueue");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = Query;
            queryManager.AddParameter("ItemCode", ItemCode);
            var rs = queryManager.Execute(Token);
            return rs;
        }
        public CTRecordset GetItemDetailsSAPBatchStatus(string Token, string ItemCode)
        {
            string Query = QueryResourceManager.GetResurce("GetItemDetailsSAPBatchStatus");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = Query;
            queryManager.AddParameter("ItemCode", ItemCode);
            var rs = queryManager.Execute(Token);
            return rs;
        }
        /// <summary>
        /// Differs from the status lookup above only in the resource key it loads.
        /// </summary>
        public CTRecordset GetItemDetailsSAPBatchQCStatus(string Token, string ItemCode)
        {
            string Query = QueryResourceManager.GetResurce("GetItemDetailsSAPBatchQCStatus");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = Query;
            queryManager.AddParameter("ItemCode", ItemCode);
            var rs = queryManager.Execute(Token);
            return rs;
        }
        /// <summary>
        /// Same pattern again, selecting the stored query by its own key.
        /// </summary>
        public CTRecordset GetItemDetailsPFBatchStatus(string Token, string ItemCode)
        {
            string Query = QueryResourceManager.GetResurce("GetItemDetailsPFBatchStatus");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = Query;
            queryManager.AddParameter("ItemCode", ItemCode);
            var rs = queryManager.Execute(Token);
            return rs;
        }
    }
}
