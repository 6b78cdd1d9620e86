/*
 * Runs technology-related SQL lookups, each built the same way: SQL text is fetched from a
 * resource keyed by the method's own name, parameters are bound, and a fresh QueryManager executes
 * it under the caller's token. The methods share no state, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset BomLoopValidationByBomReport(string token, string temporaryTable, string u_ItemCode, string u_Revision, List<string> list)
        {
            var queryManager = new QueryManager();
            // The key comes from nameof, so renaming this method changes which resource text is
            // loaded.
            var queryText = QueryResourceManager.GetResurce(nameof(BomLoopValidationByBomReport));
            // The table name is spliced into the text by string.Format, so the resource must hold
            // a {0} placeholder, and any literal braces in it must be doubled.
            queryManager.CommandText = string.Format(queryText, temporaryTable);
            queryManager.AddParameter("headerItemCode", u_ItemCode);
            queryManager.AddParameter("headerRevision", u_Revision);
            // The whole list is turned into a single parameter value by GenerateSqlInStatment
            // rather than one parameter per item.
            queryManager.AddParameter("items", QueryManager.GenerateSqlInStatment(list));
            var recordSet = queryManager.Execute(token);
            return recordSet;
        }
        public CTRecordset ValidateComponentsAgainstLoop(string token, string ParentItemCode, IEnumerable<string> components)
        {

            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(ValidateComponentsAgainstLoop))
            };
            queryManager.AddParameter("ItemCode", ParentItemCode);
            // Components goes through the same list-to-parameter conversion as the BOM report's
            // items.
            queryManager.AddParameter("Components", QueryManager.GenerateSqlInStatment(components));
            var recordSet = queryManager.Execute(token);
            return recordSet;
        }
        public CTRecordset GetRoutingCodesAndNames(string token, IEnumerable<string> RoutingCodes)
        {
            var queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetRoutingCodesAndNames))
            };
            queryManager.AddParameter("Codes", QueryManager.GenerateSqlInStatment(RoutingCodes));
            var recordSet = queryManager.Execute(token);
            return recordSet;
        }


        public CTRecordset GetWholeCompleatedTime(string Token, IEnumerable<int> DocEntrys)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetWholeCompleatedTime)),
            };

            // The integer keys are passed through the same IN-statement helper as the string
            // lists.
            queryManager.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment(DocEntrys));
            var result = queryManager.Execute(Token);
            return result;
        }
        public CTRecordset GetLastCodeForBOM(string Token)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetLastCodeForBOM)),
            };
            // No parameters are bound here, so the resource text must be a complete query.
            var result = queryManager.Execute(Token);
            return result;
        }
    }
}
