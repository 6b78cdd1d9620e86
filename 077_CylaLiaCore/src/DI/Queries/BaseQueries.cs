/*
 * Runs stored queries and returns their results as recordsets. Each method creates its own
 * QueryManager, fills CommandText from QueryResourceManager using a key that matches the method's
 * name, binds any named parameters, then calls Execute with the caller's token. No state is kept
 * between calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;

namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        public CTRecordset GetQuantityPrecision(string Token)
        {
            QueryManager manager = new QueryManager();
            // No parameters are bound here, so the resource text runs as it stands.
            manager.CommandText = QueryResourceManager.GetResurce("GetQuantityPrecision");
           return manager.Execute(Token);

        }
        public CTRecordset GetFieldInfo(string token, string tableId, string aliasID)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetFieldInfo");
            // Both values are bound before Execute, so the query runs with them.
            manager.AddParameter("TableID", tableId);
            manager.AddParameter("AliasID", aliasID);
            return manager.Execute(token);

        }
        public CTRecordset GetLocalCurrency(string Token)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetLocalCurrency");
            return manager.Execute(Token);

        }
        public CTRecordset GetPriceFromOITT(string Token, string ItemCode)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetPriceFromOITT");
            // The item code goes in as a named parameter rather than being placed into the command
            // text.
            manager.AddParameter("ItemCode", ItemCode);
            return manager.Execute(Token);

        }
        public CTRecordset GetItemManageType(string Token, string ItemCode)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetItemManageType");
            manager.AddParameter("ItemCode", ItemCode);
            return manager.Execute(Token);
        }
    }
}
