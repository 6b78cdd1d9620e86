/*
 * Each method loads a named SQL text from QueryResourceManager, binds any parameters on a new
 * QueryManager and runs it with the caller's token. Methods returning a CTRecordset hand the open
 * result to the caller, who must dispose it. The other methods dispose every result themselves.
 * IsThereAnyResourceWithRunTimeZeroAtSpecBom reduces its result to a row-count check, and
 * BatchInherienceUpdate runs two updates in sequence.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {

[Log(AttributeExclude = false)]
        public Boolean IsThereAnyResourceWithRunTimeZeroAtSpecBom(string token, string bomCode) {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("IsThereAnyResourceWithRunTimeZeroAtSpecBom");
            queryManager.AddParameter("Code", bomCode);
            var rs = queryManager.Execute(token);
            // The finally block runs on both the early true return and the fall-through, so the
            // recordset is disposed either way.
            try
            {
                // Any returned row means true; zero rows falls through to false.
                if (rs.RecordCount > 0)
                {
                    return true;
                }
            }
            finally { 
                if (rs != null)
                    (rs as IDisposable)?.Dispose();
            }

            return false;
            
        }
        /// <summary>
        /// The recordset is returned still open, so disposing it is the caller's job.
        /// </summary>
        [Log(AttributeExclude = false)]
        public CTRecordset IsThereAnyResourceWithRunTimeZeroAtBom(string token)
        {
            var queryManager = new QueryManager();
            string query = QueryResourceManager.GetResurce("IsThereAnyResourceWithRunTimeZeroAtBom");
            queryManager.CommandText = query;
            return queryManager.Execute(token);
        }
        [Log(AttributeExclude = false)]
        public void BatchInherienceUpdate(string Token)
        {
            List<string> queries = new List<string>();
            queries.Add(QueryResourceManager.GetResurce("BatchInherienceUpdateCT_PF_OIDT"));
            queries.Add(QueryResourceManager.GetResurce("BatchInherienceUpdateOITB"));

            var queryManager = new QueryManager();
            // One QueryManager is reused with only CommandText swapped, which works because
            // neither query adds parameters. Each result is disposed at once, since only the
            // update's effect matters.
            foreach (var query in queries)
            {
                queryManager.CommandText = query;
                var rs = queryManager.Execute(Token);
                (rs as IDisposable)?.Dispose();
            }
        }

        [Log(AttributeExclude = false)]
        public CTRecordset GetGlobalBatchSettings(String Token, String ItemCode)
        {
            var queryManager = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetGlobalBatchSettings");
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.CommandText = query;
            return queryManager.Execute(Token);

        }

        [Log(AttributeExclude = false)]
        public CTRecordset GetMissingBatchesForProdReceipt(String Token, Int32 PickOrderDocEntry)
        {
            var queryManager = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetMissingBatchesForProdReceipt");
            queryManager.CommandText = query;
            // The SQL text expects the name PorDocEntry, so the argument is bound under that name
            // rather than its own.
            queryManager.AddParameter("PorDocEntry", PickOrderDocEntry);
            return queryManager.Execute(Token);

        }
    }
}
