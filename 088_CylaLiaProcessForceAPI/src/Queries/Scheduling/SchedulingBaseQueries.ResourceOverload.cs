/*
 * Reads resource-calendar availability and overload figures for the scheduling reports through
 * QueryManager, taking SQL text from named resources by key. The availability method runs its
 * report query and then branches on ConnectionHolder.DbType. On SQL it reads the rows that query
 * returns. On the other path it reads a second output table, filtered by resource code. Either
 * way, rows are folded into a per-resource, per-week map, and on Hana a cleanup procedure is
 * called afterwards whether or not reading succeeded. The two overload methods hand back the raw
 * recordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using CylaLia.Core.Connection;
using System.Collections.Generic;
using System;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        /// <summary>
        /// Builds a map from resource code to a map of week start to availability, so a resource
        /// with no returned rows gets no entry. A repeated week start for the same resource makes
        /// Dictionary.Add throw; the finally cleanup still runs before the exception propagates.
        /// </summary>
        public Dictionary<string, Dictionary<DateTime, Avalibility>> GetResourceCalendarReportAvailability(string Token, DateTime StartDate, DateTime EndDate, List<string> RscCodes, int period)
        {
            Dictionary<string, Dictionary<DateTime, Avalibility>> res = new Dictionary<string, Dictionary<DateTime, Avalibility>>();

            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetResourceCalendarReportAvailability");
                qm.AddParameter("Pstart", StartDate);
                qm.AddParameter("Pend", EndDate);
                // Only the SQL query takes the resource codes, as one comma-joined string: for
                // example, ["A","B"] becomes "A,B". The other path filters by code in the second
                // query instead.
                if (ConnectionHolder.DbType == DatabaseType.SQL)
                {
                    qm.AddParameter("Prsc", String.Join(",", RscCodes));
                }
                qm.AddParameter("Pperiod", period);

                // CTRecordset is disposable, so the using releases it even if reading a field
                // throws.
                using (CTRecordset rs = qm.Execute(Token))
                {
                    if (ConnectionHolder.DbType == DatabaseType.SQL)
                    {
                        // Rows are walked by RecordCount with an explicit MoveNext, so each row's
                        // fields must be read before advancing.
                        rs.MoveFirst();
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            string rscCode = rs.Fields.Item("rscCode").Value;
                            DateTime weekStart = rs.Fields.Item("weekStart").Value;
                            int availability = rs.Fields.Item("availability").Value;
                            int nrOfResources = rs.Fields.Item("NrOfResources").Value;

                            // The first row for a code creates its inner map, and later rows for
                            // that code add to it.
                            if (res.ContainsKey(rscCode))
                            {
                                res[rscCode].Add(weekStart, new Avalibility(availability, nrOfResources));
                            }
                            else
                            {
                                Dictionary<DateTime, Avalibility> resource = new Dictionary<DateTime, Avalibility>();
                                resource.Add(weekStart, new Avalibility(availability, nrOfResources));
                                res.Add(rscCode, resource);
                            }
                            rs.MoveNext();
                        }
                    }
                    else
                    {
                        // A separate query reads the rows from the CT_PF_GETRSCCALREPAVAILOUTPUT
                        // table; on this path the first recordset's rows are not read.
                        QueryManager qm2 = new QueryManager();
                        qm2.CommandText = "SELECT * FROM \"CT_PF_GETRSCCALREPAVAILOUTPUT\" WHERE \"rscCode\" IN (@rscCodes)";
                        // GenerateSqlInStatment turns the code list into the value bound into the
                        // IN clause.
                        qm2.AddParameter("rscCodes", QueryManager.GenerateSqlInStatment(RscCodes));
                        using (CTRecordset rs2=qm2.Execute(Token))
                        { 
                            rs2.MoveFirst();
                            for (int i = 0; i < rs2.RecordCount; i++)
                            {
                                string rscCode = rs2.Fields.Item("rscCode").Value;
                                DateTime weekStart = rs2.Fields.Item("weekStart").Value;
                                int nrOfResources = rs2.Fields.Item("NrOfResources").Value;
                                int availability = rs2.Fields.Item("availability").Value;

                                if (res.ContainsKey(rscCode))
                                {
                                    res[rscCode].Add(weekStart, new Avalibility(availability, nrOfResources));
                                }
                                else
                                {
                                    Dictionary<DateTime, Avalibility> resource = new Dictionary<DateTime, Avalibility>();
                                    resource.Add(weekStart, new Avalibility(availability, nrOfResources));
                                    res.Add(rscCode, resource);
                                }
                                rs2.MoveNext();
                            }
                        }
                    }
                }
            }
            finally
            {
                // This runs in finally, so the Hana delete procedure is called after success and
                // after failure alike.
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                {
                    QueryManager qm = new QueryManager();
                    qm.CommandText = "call \"CT_PF_DeleteResourceLoadReportTemporaryTable\" (@tempTable)";
                    qm.AddParameter("tempTable", "tempTable");
                    qm.Execute(Token);
                }
            }
            return res;
        }
        /// <summary>
        /// Returns the executed recordset without disposing it, so the caller owns it and must
        /// dispose it.
        /// </summary>
        public CTRecordset GetResourceOverload(string Token, DateTime StartDate, DateTime EndDate, string RscCode)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetResourceOverload");
            qm.AddParameter("EDate", EndDate);
            qm.AddParameter("StrDate", StartDate);
            qm.AddParameter("Rcode", RscCode);
            return qm.Execute(Token);
        }
        /// <summary>
        /// Has the same shape as GetResourceOverload, with the group code passed under the Rcode
        /// parameter name.
        /// </summary>
        public CTRecordset GetResourceGroupOverload(string Token, DateTime StartDate, DateTime EndDate, string RscGroup)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetResourceGroupOverload");
            qm.AddParameter("EDate", EndDate);
            qm.AddParameter("StrDate", StartDate);
            qm.AddParameter("Rcode", RscGroup);
            return qm.Execute(Token);
        }
    }
}
