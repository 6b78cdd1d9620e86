/*
 * Runs named SQL queries for system data and returns each result as a CTRecordset. Each method
 * creates its own QueryManager, loads the command text by key from QueryResourceManager, binds its
 * arguments as named parameters, and executes with the caller's token. No state is kept between
 * calls, so the methods can be called in any order.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.Core2.Queries.SystemQueries
{
    [Log("detailed")]
    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// The list of column ids is turned into a single parameter value by GenerateSqlInStatment,
        /// so the query receives the whole list through ColumnIds.
        /// </summary>
        public CTRecordset GetColumnConfiguration(string token, string parentId, List<string> columnIds)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetColumnConfiguration");
            queryManager.AddParameter("ParentId", parentId);
            queryManager.AddParameter("ColumnIds", QueryManager.GenerateSqlInStatment(columnIds));
            return queryManager.Execute(token);
        }

        /// <summary>
        /// Looks up by both item code and distribution number; both are bound as given, with no
        /// null checks here.
        /// </summary>
        public CTRecordset GetBatchAllDetails(string Token, string ItemCode, string DistNumber)
        {

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetBatchAllDetails");
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("DistNumber", DistNumber);
            return queryManager.Execute(Token);
        }

        /// <summary>
        /// The table names are bound as Table1 and Table2 in argument order.
        /// </summary>
        public CTRecordset GetUserDataFieldsToCompare(string token, string table1, string table2)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetUserDataFieldsToCompare");
            queryManager.AddParameter("Table1", table1);
            queryManager.AddParameter("Table2", table2);
            return queryManager.Execute(token);
        }

        public CTRecordset GetMatchingCurrencyCode(string token, string searchValue)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetMatchingCurrencyCode");
            queryManager.AddParameter("SearchValue", searchValue);
            return queryManager.Execute(token);
        }

        /// <summary>
        /// This is the only query here with no parameters, so the token is its sole input.
        /// </summary>
        public CTRecordset GetProperties(string token)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetProperties");
            return queryManager.Execute(token);
        }
    }
}
