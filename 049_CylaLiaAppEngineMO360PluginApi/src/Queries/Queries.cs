/*
 * Runs the plugin's read queries against the company database and returns each result as a
 * CTRecordset. Callers reach an IQueries through Query.Queries, which builds one implementation on
 * first use and keeps it in a static field. Nearly every method creates a fresh QueryManager,
 * loads its SQL text from QueriesResourceManager by a string key, binds named parameters and
 * executes with the caller's token. The SQL dialect comes from the resource set that
 * QueriesResourceManager picks by ConnectionHolder.DbType. The HANA and MSSQL subclasses add no
 * behavior of their own.
 */
using CylaLia.AppEngine.MO360.Plugin.Api.Resources;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;


namespace CylaLia.AppEngine.MO360.Plugin.Api.Queries
{
    /// <summary>
    /// Each method passes the caller's token straight to the query execution and returns the raw
    /// recordset. The date-range methods come in pairs, and the ForView one also takes a saved view
    /// code.
    /// </summary>
    public interface IQueries
    {
        CTRecordset GetPlannedResourcesTimes(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo);
        CTRecordset GetResourcesTimesFromTimeBookings(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo);
        CTRecordset GetResourcesTimesFromPDCOpenedTasks(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo);
        CTRecordset GetResourcesDownTime(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo);

        CTRecordset GetPlannedResourcesTimesForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo,string ViewCode);
        CTRecordset GetResourcesTimesFromTimeBookingsForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo,string ViewCode);
        CTRecordset GetResourcesTimesFromPDCOpenedTasksForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode);
        CTRecordset GetResourcesDownTimeForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode);

        CTRecordset GetGanttTileField(string token);
        CTRecordset MOTreeWithMOCodeForRsc(string token, string rscCode);

        /// <summary>
        /// Takes document entries as a list of ints. The implementation packs the whole list into
        /// one query parameter rather than binding one parameter per entry.
        /// </summary>
        CTRecordset GetMORPDCQuantities(string token, List<int> MorDocEntries);
        CTRecordset GetMORPDCDownTimes(string token, List<int> MorDocEntries);

        CTRecordset GetMORPDCTasks(string token, List<int> MorDocEntries);
    }

    /// <summary>
    /// Holds no state. Each call builds and discards its own QueryManager, so calls are independent
    /// of each other and may come in any order.
    /// </summary>
    public class Queries: IQueries
    {
        public CTRecordset GetPlannedResourcesTimes(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetPlannedResourcesTimes")
            };
            // LocalDateTime converts the instant to the server's local time zone and drops the
            // offset. For example, 10:00 +02:00 is bound as 09:00 on a machine running at +01:00.
            // Both ends of the range go through the same conversion.
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);
           
            return manager.Execute(token);
        }
        public CTRecordset GetResourcesTimesFromPDCOpenedTasks(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesTimesFromPDCOpenedTasks")
            };
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetResourcesTimesFromTimeBookings(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesTimesFromTimeBookings")
            };
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetResourcesDownTime(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesDownTime")
            };
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetPlannedResourcesTimesForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetPlannedResourcesTimesForView")
            };

            // The ForView variants bind SavedViewCode alongside the same StartDate and EndDate
            // pair. The view code is passed as given, including null, with no check here.
            manager.AddParameter("SavedViewCode", ViewCode);
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetResourcesTimesFromPDCOpenedTasksForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesTimesFromPDCOpenedTasksForView")
            };
            manager.AddParameter("SavedViewCode", ViewCode);
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetResourcesTimesFromTimeBookingsForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesTimesFromTimeBookingsForView")
            };
            manager.AddParameter("SavedViewCode", ViewCode);
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }
        public CTRecordset GetResourcesDownTimeForView(string token, DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetResourcesDownTimeForView")
            };
            manager.AddParameter("SavedViewCode", ViewCode);
            manager.AddParameter("StartDate", dateFrom.LocalDateTime);
            manager.AddParameter("EndDate", dateTo.LocalDateTime);

            return manager.Execute(token);
        }

        public CTRecordset GetGanttTileField(string token)
        {
            var manager = new QueryManager();
            // This method uses no resource key. Instead of CommandText it names a table and the
            // single field U_GantResXFld and runs ExecuteSimpleParameters, so the same table and
            // field names serve both database types.
            manager.SimpleTableName = "@CT_PF_CONFIG";
            manager.SetSimpleResultFields(new string[] { "U_GantResXFld" });

            return manager.ExecuteSimpleParameters(token);
        }

        public CTRecordset MOTreeWithMOCodeForRsc(string token, string rscCode)
        {
            // The resource key carries a Get prefix that the method name lacks. A renamed resource
            // entry must keep this string in step, or GetString returns null and no command text
            // is set.
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMOTreeWithMOCodeForRsc")
            };
            manager.AddParameter("RscCode", rscCode);
            return manager.Execute(token);
        }

        public CTRecordset GetMORPDCQuantities(string token, List<int> MorDocEntries)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCQuantities")
            };
            // GenerateSqlInStatment turns the whole list into one value, which is bound as the
            // single MORDocEntries parameter. The downtime and task queries below use the same
            // conversion.
            manager.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return manager.Execute(token);
        }

        public CTRecordset GetMORPDCDownTimes(string token, List<int> MorDocEntries)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCDownTimes")
            };
            manager.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return manager.Execute(token);
        }

        public CTRecordset GetMORPDCTasks(string token, List<int> MorDocEntries)
        {
            var manager = new QueryManager()
            {
                CommandText = QueriesResourceManager.GetResurce("GetMORPDCTasks")
            };
            manager.AddParameter("MORDocEntries", QueryManager.GenerateSqlInStatment(MorDocEntries));
            return manager.Execute(token);
        }
    }

    /// <summary>
    /// Adds nothing to Queries. Query.Queries constructs one of these two types per database, while
    /// the actual SQL difference comes from the HANA or MSSQL resource set.
    /// </summary>
    public class QueriesHANA : Queries
    {
        public QueriesHANA() : base()
        {

        }
    }

    public class QueriesMSSQL : Queries
    {
        public QueriesMSSQL() : base()
        {

        }
    }

    public class Query
    {

        private static IQueries _queries;

        /// <summary>
        /// Created on first read and reused afterwards, so DbType must already be set before the
        /// first access. A later change of DbType does not replace the cached instance.
        /// </summary>
        public static IQueries Queries
        {
            get
            {
                if (_queries == null)
                {
                    // There is no default case. For any other DbType the field stays null, null is
                    // returned, and the next read runs the switch again.
                    switch (CylaLia.Core2.Connection.ConnectionHolder.DbType)
                    {
                        case CylaLia.Core2.Connection.DatabaseType.SQL:
                            _queries = new QueriesMSSQL();
                            break;
                        case CylaLia.Core2.Connection.DatabaseType.Hana:
                            _queries = new QueriesHANA();
                            break;
                    }

                }
                return _queries;
            }
        }
    }
}
