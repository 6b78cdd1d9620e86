/*
 * Runs stored lookup queries, one per method, each returning the resulting CTRecordset. Every
 * method creates its own QueryManager, loads the query text from QueryResourceManager under a key
 * equal to its own name, and executes it with the caller's token. No state is shared, so the
 * methods can be called in any order. Only GetMatchingCurrencyCode binds a parameter.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// The PostSharp logging aspects on every method here trace calls and log exceptions that
        /// escape them.
        /// </summary>
        [LogException]
        [Log]
        public CTRecordset GetMatchingCurrencyCode(string token, string searchValue)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetMatchingCurrencyCode");
            // "SearchValue" must match the parameter name the loaded query text expects, and it
            // must be added before Execute runs.
            qManager.AddParameter("SearchValue", searchValue);

            // The token is passed straight to Execute and not kept on the instance.
            return qManager.Execute(token);
        }

        [LogException]
        [Log]
        public CTRecordset GetProperties(string token)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetProperties");

            return qManager.Execute(token);
        }

        [LogException]
        [Log]
        public CTRecordset GetTestProperties(string token)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetTestProperties");

            return qManager.Execute(token);
        }

        [LogException]
        [Log]
        public CTRecordset GetItemsProperties(string token)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetItemsProperties");

            return qManager.Execute(token);
        }
        [LogException]
        [Log]
        public CTRecordset GetPeriodIndicator(string token)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetPeriodIndicator");

            return qManager.Execute(token);
        }

        [LogException]
        [Log]
        public CTRecordset GetProposedDocumentSeries(string token)
        {
            QueryManager qManager = new QueryManager();

            qManager.CommandText = QueryResourceManager.GetResurce("GetProposedDocumentSeries");

            return qManager.Execute(token);
        }
    }
}
