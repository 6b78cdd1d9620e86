/*
 * Runs named queries, loaded by key from the query resources, through the session identified by
 * Token. The three task methods bind a document entry and resource line, plus a time code for
 * validation, and return the raw recordset. The lead-time method reads a receive lead time and
 * adjusts it with the holiday calendar.
 */
using CylaLia.ProcessForce.API.Resources.Scheduling;
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Scheduling;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        /// <summary>
        /// baseLine is bound as RscLine and PDCCode as TimeCode, and the caller interprets the
        /// returned rows.
        /// </summary>
        public CTRecordset ValidateCloseTaskFieldForCLoseSteToYes(string Token, int DocEntry, int baseLine, string PDCCode)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("ValidateCloseTaskFieldForCLoseSteToYes") };
            queryManager.AddParameter("DocEntry", DocEntry);
            queryManager.AddParameter("RscLine", baseLine);
            queryManager.AddParameter("TimeCode", PDCCode);

            CTRecordset _CTRecordset;
            _CTRecordset = queryManager.Execute(Token);
            return _CTRecordset;
        }
        /// <summary>
        /// Uses the same parameters as the yes check, so the two differ only in the query text
        /// stored under each key.
        /// </summary>
        public CTRecordset ValidateCloseTaskFieldForCLoseSteToNo(string Token, int DocEntry, int baseLine, string PDCCode)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("ValidateCloseTaskFieldForCLoseSteToNo") };
            queryManager.AddParameter("DocEntry", DocEntry);
            queryManager.AddParameter("RscLine", baseLine);
            queryManager.AddParameter("TimeCode", PDCCode);

            CTRecordset _CTRecordset;
            _CTRecordset = queryManager.Execute(Token);
            return _CTRecordset;
        }
        /// <summary>
        /// Takes no time code, so only the document and resource line narrow the tasks returned.
        /// </summary>
        public CTRecordset GetPDCTasksToClose(string Token, int DocEntry, int baseLine)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetPDCTasksToClose") };
            queryManager.AddParameter("DocEntry", DocEntry);
            queryManager.AddParameter("RscLine", baseLine);

            CTRecordset _CTRecordset;
            _CTRecordset = queryManager.Execute(Token);
            return _CTRecordset;
        }
        public TimeSpan GetValueOfReceiveLeadTime(string Token, string shipToAddressValue, string customerCodeValue,
            string warehouseValue, bool triggeredFromMatrix, DateTime dateTime, bool trueForFutureFalseForPast = true)
        {
            QueryManager queryManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetReceiveLeadTime") };
            queryManager.AddParameter("Address", shipToAddressValue);
            queryManager.AddParameter("CardCode", customerCodeValue);
            queryManager.AddParameter("WhsCode", warehouseValue);

            CTRecordset _CTRecordset;
            _CTRecordset = queryManager.Execute(Token);
            // U_RLeadTime is read from the current record and converted to a span before any
            // calendar adjustment.
            TimeSpan timeSpan =
                DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(_CTRecordset.Fields.Item("U_RLeadTime").Value);

            // The calendar is built with the same Token, and the flag chooses whether the span is
            // counted forward or backward from dateTime.
            SapCalendar sapCalendar = new SapCalendar(Token);
            return sapCalendar.CorrectTimeSpanWithHolidayCallendar(dateTime, timeSpan, trueForFutureFalseForPast);
        }
    }
}
