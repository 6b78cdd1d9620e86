/*
 * Runs fixed, resource-stored SQL queries for system lookups and returns each result as a
 * CTRecordset. Every method builds its own QueryManager, so no state is shared between calls. The
 * SQL text is fetched by a key equal to the method's name, set as CommandText, and then run with
 * the caller's token. Only the BOM branch lookup also binds a parameter before execution.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using System.Collections.Generic;


namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// The token is only forwarded to Execute; this class does not check it.
        /// </summary>
        public CTRecordset GetTestProperties(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProperties");

            var returnValue = queryManager.Execute(token);
            return returnValue;
        }

        public CTRecordset GetItemsProperties(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetItemsProperties");

            var returnValue = queryManager.Execute(token);
            return returnValue;
        }
        public CTRecordset GetPeriodIndicator(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetPeriodIndicator");

            var returnValue = queryManager.Execute(token);
            return returnValue;
        }
        public CTRecordset GetProposedDocumentSeries(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetProposedDocumentSeries");

            var returnValue = queryManager.Execute(token);
            return returnValue;
        }

        /// <summary>
        /// The query text is held in a local first, but the steps match the methods above.
        /// </summary>
        public CTRecordset GetItemsToRestoreItemDetails(string Token)
        {
            var queryManager = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetItemsToRestoreItemDetails");
            queryManager.CommandText = query;

            var returnValue = queryManager.Execute(Token);
            return returnValue;
        }

        public CTRecordset GetBranchesForBOMS(string Token, IList<string> bomcodes)
        {
            var queryManager = new QueryManager();
            string query = QueryResourceManager.GetResurce("GetBranchesForBOMS");
            queryManager.CommandText = query;
            // The code list goes through GenerateSqlInStatment, and the result is bound as
            // "Codes". This must happen before Execute so the query sees it.
            queryManager.AddParameter("Codes", QueryManager.GenerateSqlInStatment(bomcodes));
            var returnValue = queryManager.Execute(Token);
            return returnValue;
        }


    }
}
