/*
 * Fetches free stock figures for an item in a warehouse by running stored queries through
 * QueryManager. All five methods follow the same path: look up query text by a resource key, set
 * it as the command text, bind itemcode and whsCode (plus Revision for the two batch queries),
 * then execute under the caller's Token and return the CTRecordset as is. No state is shared
 * between calls, because each call builds its own QueryManager.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {

        /// <summary>
        /// The PostSharp Log aspect wraps each of these methods with diagnostic logging and leaves
        /// the query logic itself unchanged.
        /// </summary>
        [Log]
        public CTRecordset GetSumFreeBatchItems(string Token, string itemcode, string revision, string whsCode)
        {
            string query = QueryResourceManager.GetResurce("GetSumFreeBatchItems");
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            // Revision is the third argument of this method but the last one of GetFreeBatchItems,
            // so callers must watch the differing argument order.
            queryManager.AddParameter("Revision", revision);
            // Token is handed to Execute unchanged, and the recordset is returned without
            // inspection, so an empty result reaches the caller as it is.
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }
        [Log]
        public CTRecordset GetSumFreeSerialItems(String Token, string itemcode, string whsCode)
        {
            string query = QueryResourceManager.GetResurce("GetSumFreeSerialItems");
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            // Serial queries bind only item and warehouse, with no revision, unlike the two batch
            // queries.
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }
        [Log]
        public CTRecordset GetFreeItems(string Token, string itemcode, string whsCode)
        {
            string query = QueryResourceManager.GetResurce("GetFreeItems");
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }

        [Log]
        public CTRecordset GetFreeBatchItems(string Token, string itemcode, string whsCode,string Revision)
        {
            string query = QueryResourceManager.GetResurce("GetFreeBatchItems");
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            // These are the same three parameter names that GetSumFreeBatchItems binds, so both
            // batch queries take the same inputs.
            queryManager.AddParameter("Revision", Revision);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }
        [Log]
        public CTRecordset GetFreeSerialItems(string Token, string itemcode, string whsCode)
        {
            string query = QueryResourceManager.GetResurce("GetFreeSerialItems");
            QueryManager queryManager = new QueryManager
            {
                CommandText = query
            };
            queryManager.AddParameter("itemcode", itemcode);
            queryManager.AddParameter("whsCode", whsCode);
            CTRecordset recordset = queryManager.Execute(Token);
            return recordset;
        }

    }
}
