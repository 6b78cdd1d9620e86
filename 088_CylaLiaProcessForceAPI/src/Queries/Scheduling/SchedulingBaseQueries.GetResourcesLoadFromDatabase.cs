/*
 * Builds a resource load table for a scheduling window by running a stored query filtered by
 * document, item, date and resource ranges, and by which order statuses to include. Rows are
 * grouped by resource code into name, group code, group name, type and a map from period start
 * date to availability. On HANA, the document entries to omit and the chosen status codes are
 * first written into a local temporary table, and the main query runs on that same connection. A
 * stored procedure is called afterwards. On SQL, the same lists are passed as generated
 * IN-statement parameters instead.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        /// <summary>
        /// Returns one entry per resource code. Each entry's dictionary holds one Avalibility per
        /// period date, built from the row's "result" and "U_NrOfResources" columns. Note that
        /// docEntriesToOmit belongs to the caller and may be changed here.
        /// </summary>
        public Dictionary<string, Tuple<string, string, string, ResourceType, Dictionary<DateTime, Avalibility>>> GetResourcesLoadFromDatabase(string Token, DateTime startPeriod, DateTime endPeriod, int period, List<int> docEntriesToOmit, int documentNoFrom, int documentNoTo, string itemFrom, string itemTo, DateTime plannedEndFrom, DateTime plannedEndTo, DateTime plannedStartFrom, DateTime plannedStartTo, DateTime requiredDateFrom, DateTime requiredDateTo, string resourceFrom, string resourceTo, string resourceGroup, bool released, bool scheduled, bool started)
        {
            try
            {
                Dictionary<string, Tuple<string, string, string, ResourceType, Dictionary<DateTime, Avalibility>>> result = new Dictionary<string, Tuple<string, string, string, ResourceType, Dictionary<DateTime, Avalibility>>>();

                // Guarantees at least one doc entry, so the SQL IN text and the HANA insert below
                // are never empty. The -1 is added to the caller's own list.
                if (docEntriesToOmit.Count == 0)
                    docEntriesToOmit.Add(-1);

                var listTableORQName = new List<string>();
                // Setting no status flag means all three statuses. Otherwise only the chosen ones
                // are used; for example, released and started without scheduled gives "RL" and
                // "ST".
                if (!released && !scheduled && !started)
                    listTableORQName = new List<string>() { "RL", "SC", "ST" };
                else
                {
                    if (released)
                        listTableORQName.Add("RL");
                    if (scheduled)
                        listTableORQName.Add("SC");
                    if (started)
                        listTableORQName.Add("ST");
                }
                // Stays null unless the HANA branch sets it. On HANA the main query must run on
                // this connection, because a local temporary table is visible only to the session
                // that created it.
                var dbConnection = default(System.Data.Common.DbConnection);
                if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                {
                    QueryManager qm1 = new QueryManager();
                    qm1.CommandText = "CREATE LOCAL TEMPORARY TABLE #RSCLOADREPDOCENTRIES ( \"docEntry\" int, \"status\" nvarchar(255) )";
                    dbConnection = qm1.Execute(Token).DbConnection;
                    QueryManager qm2 = new QueryManager();
                    string queryText = string.Empty;
                    // Builds one UNION of DUMMY selects. Omitted doc entries come first with an
                    // empty status, then one row per status with docEntry -1. For example, omit 5
                    // and 7 with status RL gives three selects: (5,''), (7,'') and (-1,'RL').
                    for (int i = 0; i < (docEntriesToOmit.Count + listTableORQName.Count); i++)
                    {
                        if (i != 0) queryText += " UNION ";
                        if (i < docEntriesToOmit.Count)
                            queryText += string.Format("SELECT {0},'{1}' FROM DUMMY", docEntriesToOmit[i], "");
                        else
                            queryText += string.Format("SELECT {0},'{1}' FROM DUMMY", -1, listTableORQName[i - docEntriesToOmit.Count]);
                    }
                    qm2.CommandText = string.Format("INSERT INTO \"#RSCLOADREPDOCENTRIES\" (\"docEntry\", \"status\") ({0});", queryText);
                    // The insert must run on the connection that created the temporary table.
                    qm2.SetConnection(dbConnection);
                    qm2.Execute(Token);
                }

                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetResourcesLoadFromDatabase");
                // Pperiod is also checked below, where the value 2 switches dates to month starts.
                qm.AddParameter("Pperiod", period);
                if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL)
                {
                    // These two IN lists are sent only on SQL. On HANA the query gets the same
                    // data from the temporary table named by PtempTable.
                    qm.AddParameter("PdocEntriesToOmit", QueryManager.GenerateSqlInStatment(docEntriesToOmit));
                    qm.AddParameter("Pstatus", QueryManager.GenerateSqlInStatment(listTableORQName));
                }
                qm.AddParameter("PdocumentNoFrom", documentNoFrom);
                qm.AddParameter("PdocumentNoTo", documentNoTo);
                qm.AddParameter("PitemFrom", itemFrom);
                qm.AddParameter("PitemTo", itemTo);
                qm.AddParameter("PplannedEndFrom", plannedEndFrom);
                qm.AddParameter("PplannedEndTo", plannedEndTo);
                qm.AddParameter("PplannedStartFrom", plannedStartFrom);
                qm.AddParameter("PplannedStartTo", plannedStartTo);
                qm.AddParameter("PrequiredDateFrom", requiredDateFrom);
                qm.AddParameter("PrequiredDateTo", requiredDateTo);
                qm.AddParameter("PresourceFrom", resourceFrom);
                qm.AddParameter("PresourceTo", resourceTo);
                qm.AddParameter("PresourceGroup", resourceGroup);
                qm.AddParameter("Pstart", startPeriod);
                qm.AddParameter("Pend", endPeriod);
                qm.AddParameter("PtempTable", "#RSCLOADREPDOCENTRIES");
                qm.SetConnection(dbConnection);
                using (var cr = qm.Execute(Token))
                {
                    // Walks RecordCount rows by calling MoveNext at the end of each pass.
                    cr.MoveFirst();
                    for (int i = 0; i < cr.RecordCount; i++)
                    {
                        string rscCode = cr.Fields.Item("rscCode").Value;
                        DateTime date = cr.Fields.Item("weekStart").Value;
                        // Monthly mode keeps the year and month and sets the day to 1, so a
                        // weekStart on the 14th becomes the 1st of that month.
                        if (period == 2)
                            date = new DateTime(date.Year, date.Month, 1);
                        int result8 = 0;
                        if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                            result8 = (int)cr.Fields.Item("result").Value;
                        else
                            result8 = cr.Fields.Item("result").Value;
                        int U_NrOfResources = cr.Fields.Item("U_NrOfResources").Value;
                        // The first row seen for a resource supplies its descriptive fields. Later
                        // rows for that resource only add dates.
                        if (result.ContainsKey(rscCode))
                        {
                            // Dictionary.Add throws if two rows of one resource map to the same
                            // date. In monthly mode this can happen for two weeks in the same
                            // month.
                            result[rscCode].Item5.Add(date, new Avalibility(result8, U_NrOfResources));
                        }
                        else
                        {
                            // Null name and group fields are stored as empty strings.
                            string rscName = cr.Fields.Item("rscName").Value == null ? "" : cr.Fields.Item("rscName").Value;
                            string rscGrpCode = cr.Fields.Item("rscGrpCode").Value == null ? "" : cr.Fields.Item("rscGrpCode").Value;
                            string rscGrpName = cr.Fields.Item("rscGrpName").Value == null ? "" : cr.Fields.Item("rscGrpName").Value;
                            ResourceType resourceType;
                            // Maps the codes M, T, L and S to their resource types. Any other code
                            // falls back to Machine.
                            switch (cr.Fields.Item("rscType").Value)
                            {
                                case "M":
                                    {
                                        resourceType = ResourceType.Machine;
                                        break;
                                    }
                                case "T":
                                    {
                                        resourceType = ResourceType.Tool;
                                        break;
                                    }
                                case "L":
                                    {
                                        resourceType = ResourceType.Labour;
                                        break;
                                    }
                                case "S":
                                    {
                                        resourceType = ResourceType.Subcontractor;
                                        break;
                                    }
                                default:
                                    {
                                        resourceType = ResourceType.Machine;
                                        break;
                                    }
                            }
                            // The new availability map starts with the current row's date.
                            Dictionary<DateTime, Avalibility> avaliblityDict = new Dictionary<DateTime, Avalibility>();
                            avaliblityDict.Add(date, new Avalibility(result8, U_NrOfResources));
                            result.Add(rscCode, new Tuple<string, string, string, ResourceType, Dictionary<DateTime, Avalibility>>(rscName, rscGrpCode, rscGrpName, resourceType, avaliblityDict));
                        }
                        cr.MoveNext();
                    }
                }

                // Runs only on HANA, after the reader above has been disposed. The parameter is
                // given the literal text "tempTable".
                if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                {
                    QueryManager qm3 = new QueryManager();
                    qm3.CommandText = "call \"CT_PF_DeleteResourceLoadReportTemporaryTable2\" (@tempTable)";
                    qm3.AddParameter("tempTable", "tempTable");
                    qm3.Execute(Token);
                }

                return result;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. When an earlier step fails, the HANA
                // procedure call above is skipped.
                throw;
            }
        }
    }
}
