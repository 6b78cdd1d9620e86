/*
 * Runs scheduling lookups against the database and returns each result as a CTRecordset. Two
 * holiday lookups use QueryManager's simple-table setup, filtering the OHLD and HLD1 tables by
 * holiday code. The other three load stored query text by key and pass a list of identifiers as
 * one IN-list parameter. Each method builds its own QueryManager and executes it with the caller's
 * token, so calls share no state.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        [Log]
        public CTRecordset GetHolidayParam(string Token, string hldCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OHLD";
            // Selects the WndFrm, WndTo and ignrWnd columns, with HldCode as the only filter
            // field.
            queryManager.SetSimpleResultFields("WndFrm", "WndTo", "ignrWnd");
            queryManager.SetSimpleWhereFields("HldCode");
            var recordset = queryManager.ExecuteSimpleParameters(Token, hldCode);
            return recordset;
        }
        [Log]
        public CTRecordset GetHolidayData(string Token, string hldCode)
        {

            QueryManager queryManager = new QueryManager();
            // This has the same shape as GetHolidayParam, but it reads StrDate and EndDate rows
            // from HLD1.
            queryManager.SimpleTableName = "HLD1";
            queryManager.SetSimpleResultFields("StrDate", "EndDate");
            queryManager.SetSimpleWhereFields("HldCode");
            var recordset = queryManager.ExecuteSimpleParameters(Token, hldCode);
            return recordset;
        }

        [Log]
        public CTRecordset CheckStatusOfTask(string Token, IEnumerable<int> DocEntrys)
        {

            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("CheckStatusOfTask") };
            // GenerateSqlInStatment turns the whole id list into a single value, which is added
            // under the name DocEntrys.
            queryManager.AddParameter("DocEntrys", QueryManager.GenerateSqlInStatment(DocEntrys));

            var recordset = queryManager.Execute(Token);
            return recordset;
        }
        [Log]
        public CTRecordset GetAllExtendedRelationsBetweenListOfMors(string Token, List<string> docEntries)
        {
            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetAllExtendedRelationsBetweenListOfMors") };
            // The string entries become one IN-list value, named docEntries.
            queryManager.AddParameter("docEntries", QueryManager.GenerateSqlInStatment(docEntries));

            var recordset = queryManager.Execute(Token);
            return recordset;
        }
        [Log]
        public CTRecordset GetAllLinkedTools(string Token, List<string> usedResources)
        {

            QueryManager queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetAllLinkedTools") };
            // The resource list becomes one IN-list value, named usedResources.
            queryManager.AddParameter("usedResources", QueryManager.GenerateSqlInStatment(usedResources));

            var recordset = queryManager.Execute(Token);
            return recordset;
        }

    }
}
