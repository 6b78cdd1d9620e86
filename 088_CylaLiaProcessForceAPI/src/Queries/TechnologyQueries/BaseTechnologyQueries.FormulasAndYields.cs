/*
 * Wraps stored query texts as methods: each fetches its command text from the query resources by
 * key, binds named parameters, and runs it under the caller's token, returning the resulting
 * recordset. The methods share no state, and every call builds its own QueryManager.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
  public partial class BaseTechnologyQueries
  {
        public CTRecordset GetAllFormulaBasedOnItemCode(string Token, string ItemCode)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetAllFormulaBasedOnItemCode") };

            // ItemCode is passed through as given, with no null or empty check before execution.
            queryManager.AddParameter("ItemCode", ItemCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetListOfRevisonsForItemWhichHasBOM(string Token, string ItemCode)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetListOfRevisonsForItemWhichHasBOM") };

            queryManager.AddParameter("ItemCode", ItemCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetAllFormulaYieldsBasedOnItemCode(string Token, string ItemCode)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetAllFormulaYieldsBasedOnItemCode") };

            queryManager.AddParameter("ItemCode", ItemCode);

            return queryManager.Execute(Token);
        }

        public CTRecordset RenameResourceHistoryCalendar(string token, string oldRscCode, string newRscCode)
        {
            // The resource key comes from nameof, so renaming this method also changes which
            // resource text is looked up.
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce(nameof(RenameResourceHistoryCalendar)) };

            queryManager.AddParameter("NewRsc", newRscCode);
            queryManager.AddParameter("OldRsc", oldRscCode);

            return queryManager.Execute(token);
        }

        public CTRecordset ManufacturingTimeBookingReportQuery(string token, int docEntry)
        {
            // As above, the resource key is tied to the method name through nameof.
            var queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce(nameof(ManufacturingTimeBookingReportQuery)) };

            // docEntry is bound as an int rather than a string.
            queryManager.AddParameter("DocEntry", docEntry);

            return queryManager.Execute(token);
        }
    }
}
