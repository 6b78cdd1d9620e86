/*
 * Fetches rows for table-column and item lookups by loading a named query text from
 * QueryResourceManager, binding the caller's values as parameters on a new QueryManager, and
 * executing it with the caller's token to return a CTRecordset. Every method follows these same
 * steps, and because each builds its own QueryManager, calls share no state and need no set order.
 */
using CylaLia.ProcessForce.API.Resources.System;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
      #region GetDefaultValueForField
        public CTRecordset GetDefaultValueForField(string token, string TableID, string AliasID)
        {
            // The resource key is the method's own name, so the SQL text is kept in resources
            // rather than in this class.
            string query = QueryResourceManager.GetResurce("GetDefaultValueForField");
            // A fresh QueryManager per call keeps parameters from one request out of the next.
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("TableID", TableID);
            queryManager.AddParameter("AliasID", AliasID);
            // The token is used only for this execution and is not kept.
            return queryManager.Execute(token);
        }

        #endregion GetDefaultValueForField

        #region GetTableColumns
        public CTRecordset GetTableColumns(string Token, string TableID)
        {
            string query = QueryResourceManager.GetResurce("GetTableColumns");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("TableID", TableID);
            return queryManager.Execute(Token);    
        }

        #endregion GetTableColumns

        public CTRecordset GetTransValueFormOITM(string Token, int CreatedBy, string TransType)
        {
            string query = QueryResourceManager.GetResurce("GetTransValueFormOITM");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("TransType", TransType);
            // CreatedBy is bound as an int, while TransType stays a string.
            queryManager.AddParameter("CreatedBy", CreatedBy);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetDynamicCostForReceipt(string Token, int MorEntry, int ItemBackFlushEntry, int CPSCRDocEntry)
        {
            string query = QueryResourceManager.GetResurce("GetDynamicCostForReceipt");
            // The object initializer sets CommandText exactly as the plain assignments in the
            // other methods do.
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            queryManager.AddParameter("MorEntry", MorEntry);
            return queryManager.Execute(Token);
        }
        public CTRecordset GetSumFreeItems(string Token, string itemcode, string whsCode)
        {
            string query = QueryResourceManager.GetResurce("GetSumFreeItems");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = query;
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            return queryManager.Execute(Token);
        }
    }
}
