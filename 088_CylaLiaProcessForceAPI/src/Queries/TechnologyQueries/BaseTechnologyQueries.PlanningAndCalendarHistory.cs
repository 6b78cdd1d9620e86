/*
 * Runs named queries for production planning lookups and for inserting and deleting resource
 * calendar history. Each method builds a new QueryManager, loads its command text by name from
 * QueryResourceManager, binds named parameters and executes with the caller's token, returning the
 * resulting CTRecordset. The calendar history methods format their date by the database type in
 * ConnectionHolder.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        /// <summary>
        /// The date string is bound as given, so the caller must supply a format the query accepts.
        /// </summary>
        public CTRecordset GetSimpleProductionPlanningCodes(string token, string date)
        {
            QueryManager queryMng = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetSimpleProductionPlanningCodes")
            };
            queryMng.AddParameter("Date", date);
            return queryMng.Execute(token);
        }

        public CTRecordset GetSimpleManufacturingOrderDocEntries(string token, string date)
        {
            QueryManager queryMng = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetSimpleManufacturingOrderDocEntries")
            };
            queryMng.AddParameter("Date", date);
            return queryMng.Execute(token);
        }

        /// <summary>
        /// Lists operations for one planning code, bound as the "SppCode" parameter.
        /// </summary>
        public CTRecordset GetAssignedOperations(string token, string sppCode)
        {
            QueryManager queryMng = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetAssignedOperations")
            };
            queryMng.AddParameter("SppCode", sppCode);
            return queryMng.Execute(token);
        }

        public CTRecordset InsertResourceCalendarHistoryEntry(string token, string code, string resourceCode, DateTime date, int fromTime, int toTime)
        {
            QueryManager queryMng = new QueryManager();
            queryMng.CommandText = QueryResourceManager.GetResurce("InsertResourceCalendarHistoryEntry");
            queryMng.AddParameter("Code", code);
            queryMng.AddParameter("ResourceCode", resourceCode);

            // SQL gets a full timestamp with seconds, while Hana gets only year, month and day, so
            // the time of day is dropped there. If DbType is neither, no Date parameter is bound
            // at all.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                queryMng.AddParameter("Date", date.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                queryMng.AddParameter("Date", date.ToString("yyyyMMdd"));
            }
            // FromTime and ToTime are bound as integers unchanged, with no range or order check
            // here.
            queryMng.AddParameter("FromTime", fromTime);
            queryMng.AddParameter("ToTime", toTime);

            return queryMng.Execute(token);
        }

        public CTRecordset DeleteResourceCalendarHistory(string token, string resourceCode, DateTime fromDate)
        {
            QueryManager queryMng = new QueryManager();
            queryMng.CommandText = QueryResourceManager.GetResurce("DeleteResourceCalendarHistory");
            queryMng.AddParameter("ResourceCode", resourceCode);

            // Same date formatting as the insert, so on Hana only the day part of fromDate is
            // sent.
            if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                queryMng.AddParameter("Date", fromDate.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                queryMng.AddParameter("Date", fromDate.ToString("yyyyMMdd"));
            }

            return queryMng.Execute(token);
        }
    }

}
