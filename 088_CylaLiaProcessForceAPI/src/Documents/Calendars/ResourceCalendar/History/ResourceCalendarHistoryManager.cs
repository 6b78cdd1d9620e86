/*
 * Rebuilds a resource's calendar history. Create deletes the stored rows from a start date onward,
 * then walks 367 days through the resource's date configuration and queues one insert statement
 * per time range. The queued inserts are sent in batches of 200 concatenated statements inside one
 * transaction. Create opens that transaction itself unless the token is already in one. Row codes
 * come from a counter that is seeded once per run and advanced once per insert. Delete and
 * RenameResourceCalendarHistory pass the work on to the technology queries.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// PostSharp namespaces
using PostSharp.Aspects;
using PostSharp.Extensibility;
using PostSharp.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    /// <summary>
    /// Static state is shared by every call, so Create runs one call at a time; it clears the queue
    /// and reseeds the code counter at the start of each run.
    /// </summary>
    internal class ResourceCalendarHistoryManager
    {
        /// <summary>
        /// Insert statements built by the current Create run, in day order; they are read only
        /// after the day loop ends.
        /// </summary>
        private static List<string> QueriesToExecute = new List<string>(1);

        /// <summary>
        /// The last code handed out. IncrementCode raises it before formatting, so the first row
        /// gets the generated seed plus one.
        /// </summary>
        private static int NextCode = 0;

        private static readonly object CreateLock = new object();

        [Log(
            AttributeExclude = false,
            AttributePriority = 1,
            AttributeTargetElements = MulticastTargets.Method)]
        public static void Create(string resourceCode, DateTime startDate, string Token)
        {
            lock (CreateLock)
            {
                //Rebuild queue
                QueriesToExecute.Clear();

                //Initialize Code
                NextCode = InitializeCode(Token);

                // True only when this call opened the transaction. Only then does Create commit or
                // roll back; a caller's open transaction is left for the caller to end.
                bool transaction = false;
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    transaction = false;
                else
                {
                    CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
                    transaction = true;
                }
                try
                {
                    //Remove History
                    Delete(Token, resourceCode, startDate);
                }
                catch (Exception ex)
                {
                    // If the delete fails, Create rolls back its own transaction and wraps the raw
                    // error message without translating it.
                    if (transaction)
                    {
                        if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                        {
                            CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                    }
                    throw new ResourceCalendarHistoryCreateException(ex.Message, ex);
                }
                try
                {
                    ResourceCalendarDateConfiguration resourceCalendarDateConfiguration = new ResourceCalendarDateConfiguration(Token, resourceCode);
                    //History covers the next 366 days
                    var endDate = startDate.AddDays(366);
                    // The end date is included, so the loop covers 367 days. For example, a start
                    // of 1 Jan gives 1 Jan through 2 Jan of the next year, or through 1 Jan in a
                    // leap year.
                    for (var day = startDate; day <= endDate; day = day.AddDays(1))
                    {
                        //Check if today is holiday
                        if (resourceCalendarDateConfiguration.Holidays.Contains(day))
                            continue;
                        // A holiday was already skipped above, so a holiday beats an exception. An
                        // exception's ranges replace the weekday's ranges entirely, and an
                        // exception with no ranges yields no rows that day.
                        if (resourceCalendarDateConfiguration.Exceptions.ContainsKey(day))
                        {
                            //Today is exception, so all bets are off
                            foreach (var timeRange in resourceCalendarDateConfiguration.Exceptions[day])
                            {
                                // Each time range becomes its own row with a fresh code, so two
                                // ranges on one day give two inserts.
                                QueriesToExecute.Add(GetInsertQuery(Token, IncrementCode(), resourceCode, day, timeRange.StartTime, timeRange.EndTime));
                            }
                        }
                        //Today is not an exception, but maybe is a working day?
                        else if (resourceCalendarDateConfiguration.WorkingDays.ContainsKey(day.DayOfWeek))
                        {
                            foreach (var timeRange in resourceCalendarDateConfiguration.WorkingDays[day.DayOfWeek])
                            {
                                QueriesToExecute.Add(GetInsertQuery(Token, IncrementCode(), resourceCode, day, timeRange.StartTime, timeRange.EndTime));
                            }
                        }
                    }

                    //Split Queries to chunks
                    var queriesToExecute = Chunk(QueriesToExecute, 200);

                    //Create preped query and execute it
                    foreach (var queries in queriesToExecute)
                    {
                        // Chunk leaves the QueriesToExecute field untouched, so this loop reads
                        // every queued statement exactly once. For example, 450 statements give
                        // batches of 200, 200 and 50.
                        var preparedQuery = PrepareQuery(queries);
                        if (!string.IsNullOrEmpty(preparedQuery))
                        {
                            ExecuteQuery(Token, preparedQuery);
                        }
                    }

                    //Commit Transaction
                    if (transaction && CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                    {
                        // Cleared before the commit call, so that if the commit itself throws, the
                        // catch below does not also try a rollback.
                        transaction = false;
                        CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                    }
                }
                catch (Exception ex)
                {
                    if (transaction)
                    {
                        if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                        {
                            CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                        }
                    }
                    // The wrapping exception here carries a translated message, unlike the delete
                    // failure above.
                    throw new ResourceCalendarHistoryCreateException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_HistoryDataCouldNotBeCreatedException", ex.Message), ex);
                }
            }
        }

        private static int InitializeCode(string token)
        {
            // Convert.ToInt32 below throws on text that is not a plain integer, and that error
            // leaves Create before any transaction is opened.
            var code = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_ORCLH").GenerateCode(token);
            if (string.IsNullOrEmpty(code))
            {
                throw new InvalidCodeException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_InvalidCodeIdentifier"));
            }
            return Convert.ToInt32(code, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Increment the code
        /// </summary>
        /// <returns>Code</returns>
        private static string IncrementCode()
        {
            ResourceCalendarHistoryManager.NextCode++;
            // Zero-padding followed by taking the last eight characters gives fixed-width codes.
            // For example, a counter moving from 41 to 42 gives "00000000042" and returns
            // "00000042".
            var tempString = "000000000" + ResourceCalendarHistoryManager.NextCode.ToString();

            return tempString.Substring(tempString.Length - 8, 8);
        }
        /// <summary>
        /// Executes query.
        /// </summary>
        private static void ExecuteQuery(string token, string queryToExecute)
        {
            QueryManager qManager = new QueryManager();
            qManager.CommandText = queryToExecute;

            // No result is read back; the using block only releases what Execute returns.
            using (var res = qManager.Execute(token)) { }
        }
        /// <summary>
        /// Prepares query
        /// </summary>
        private static string PrepareQuery(List<string> queries)
        {
            var sb = new StringBuilder();
            foreach (var query in queries)
            {
                sb.Append(query);
            }
            var result = sb.ToString();
            if (string.IsNullOrEmpty(result))
            {
                return "";
            }
            // On databases other than SQL the batch is wrapped as one block so that the many
            // statements run as a single command; on SQL they are sent as plain concatenated text.
            if (CylaLia.Core.Connection.ConnectionHolder.DbType != CylaLia.Core.Connection.DatabaseType.SQL)
            {
                return String.Format("DO BEGIN {0} END", result);
            }
            return result;
        }

        private static List<List<string>> Chunk(List<string> listToSplit, int max)
        {
            var chunks = new List<List<string>>(1);
            while (listToSplit.Any())
            {
                chunks.Add(listToSplit.Take(max).ToList());
                // Only the local list is reassigned, so the caller's list keeps all its items.
                listToSplit = listToSplit.Skip(max).ToList();
            }
            return chunks;
        }

        [Log(
            AttributeExclude = false,
            AttributePriority = 1,
            AttributeTargetElements = MulticastTargets.Method)]
        public static void Delete(string Token, string resourceCode, DateTime fromDate)
        {
            // An empty resource code, or a date of exactly MinValue or MaxValue, returns without
            // deleting anything.
            if (string.IsNullOrEmpty(resourceCode))
                return;
            if (fromDate == DateTime.MinValue)
                return;
            if (fromDate == DateTime.MaxValue)
                return;
            var rs = new BaseTechnologyQueries().DeleteResourceCalendarHistory(Token, resourceCode, fromDate);
            try
            {
            }
            catch (Exception ex)
            {
                throw new ResourceCalendarHistoryRemoveException(Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_HistoryCouldNotBeDeletedException", ex.Message), ex);
            }
            finally
            {
                // The recordset returned by the delete is always released, even when an error is
                // thrown.
                rs.CleanMemory();
            }
        }

        private static string GetInsertQuery(string token, string code, string rscCode, DateTime date, TimeSpan startTime, TimeSpan endTime)
        {
            // Placeholder {0} appears twice, so the same code fills the first two columns.
            const string sql = "INSERT INTO \"@CT_PF_ORCLH\" VALUES(N'{0}', N'{0}', N'{1}', N'{2}', N'{3}', N'{4}'); ";

            string dateStr = "";
            // Only SQL and Hana get a formatted date; any other database type inserts an empty
            // date string.
            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL)
            {
                dateStr = date.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                dateStr = date.ToString("yyyyMMdd");
            }

            // Single quotes are doubled so that a code such as O'Neil stays inside its N'...'
            // literal; a null code becomes an empty string.
            var escapedRscCode = (rscCode ?? "").Replace("'", "''");

            return string.Format(sql, code, escapedRscCode, dateStr, ConvertToSapTime(startTime), ConvertToSapTime(endTime));
        }
        /// <summary>
        /// Rename Resource History 
        /// </summary>
        internal static void RenameResourceCalendarHistory(string token, string originalResource, string u_ResourceCode)
        {
            try
            {
                var rs = new BaseTechnologyQueries().RenameResourceHistoryCalendar(token, originalResource, u_ResourceCode);
                try
                {
                }
                finally
                {
                    // The recordset is disposed whether or not the rename succeeds, and any error
                    // reaches the caller unchanged.
                    if (rs != null)
                        rs.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        private static int ConvertToSapTime(TimeSpan time)
        {
            // Encodes the time as HHMM and drops seconds. For example, 08:30:59 gives 830 and
            // 13:45 gives 1345.
            return time.Hours * 100 + time.Minutes;
        }
    }
}
