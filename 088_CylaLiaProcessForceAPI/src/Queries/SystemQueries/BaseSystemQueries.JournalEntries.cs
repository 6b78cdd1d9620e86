/*
 * Runs journal-entry and cost-centre lookups against the database, each scoped by the caller's
 * token. Each query method fetches stored command text by key from QueryResourceManager, gives it
 * to a new QueryManager, binds any named parameters, and returns the executed CTRecordset to the
 * caller. The last method instead builds a simple table query and copies its rows into a list, so
 * it disposes the recordset itself.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset GetAdtJeForCompicatedTypes(string Token)
        {
            string CommandText = QueryResourceManager.GetResurce("GetAdtJeForCompicatedTypes");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CommandText;

            return queryManager.Execute(Token);
        }

        public CTRecordset GetCostCentres(string Token, string ocrCode)
        {
            string CommandText = QueryResourceManager.GetResurce("GetCostCentres");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CommandText;
            queryManager.AddParameter("ocrCode", ocrCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetSeriesNameForJE(string Token, int TransId)
        {
            string CommandText = QueryResourceManager.GetResurce("GetSeriesNameForJE");
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CommandText;
            queryManager.AddParameter("TransId", TransId);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetUpdatePaymentDocumentAdditionalJournalEntries(string Token, string TableName, int DocNum)
        {
            // TableName is inserted into the command text by string.Format rather than bound as a
            // parameter, so only letters, digits and _ @ # $ are accepted; a null name skips the
            // check and formats as empty text.
            if (TableName != null && TableName.Any(ch => !(char.IsLetterOrDigit(ch) || ch == '_' || ch == '@' || ch == '#' || ch == '$')))
                throw new ArgumentException("Invalid table name.", nameof(TableName));
            string CommandText = string.Format(QueryResourceManager.GetResurce("GetUpdatePaymentDocumentAdditionalJournalEntries"), TableName);
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CommandText;
            queryManager.AddParameter("DocNum", DocNum);

            return queryManager.Execute(Token);
        }
        public List<Tuple<int, int>> GetAllResourcesFromMOR16ThatAreInactive(string Token, List<int> morDocEntries)
        {
            var result = new List<Tuple<int, int>>();
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_MOR16";
            // The order of the where fields matches the value array passed below: U_Active is
            // given "N" and DocEntry is given the IN list built from morDocEntries.
            queryManager.SetSimpleWhereFields(new[] { "U_Active", "DocEntry" });
            queryManager.SetSimpleResultFields(new[] { "DocEntry", "U_LineNum" });
            var ctRecordSet = queryManager.ExecuteSimpleParameters(Token, new object[] { "N", QueryManager.GenerateSqlInStatment(morDocEntries) });
            using (ctRecordSet)
            {
                // Reads exactly RecordCount rows, calling MoveNext after each one; a row with
                // DocEntry 5 and U_LineNum 2 becomes the tuple (5, 2).
                ctRecordSet.MoveFirst();
                for (int i = 0; i < ctRecordSet.RecordCount; i++)
                {
                    result.Add(new Tuple<int, int>(ctRecordSet.Fields.Item("DocEntry").Value, ctRecordSet.Fields.Item("U_LineNum").Value));
                    ctRecordSet.MoveNext();
                }
            }
            return result;
        }
    }
}
