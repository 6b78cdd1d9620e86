/*
 * Runs two stored queries through QueryManager under a session token: one maps resource codes to
 * their group code and name, the other fetches the earliest and latest load dates for documents
 * matching a set of filters. Each method loads its SQL text by its own name from
 * QueryResourceManager, binds parameters, executes, and reads fields from the returned recordset,
 * which the using block disposes.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        [Log]
        public Dictionary<string, Tuple<string, string>> GetResourceGroups(string Token, List<string> RscCodes)
        {
            var resourceGroups = new Dictionary<string, Tuple<string, string>>();
            // The SQL text is looked up by the method's name, so renaming the method changes which
            // resource is loaded.
            var oQuery = new QueryManager {CommandText = QueryResourceManager.GetResurce(nameof(GetResourceGroups))};
            // The resource codes are bound as one generated IN list rather than as separate
            // parameters.
            oQuery.AddParameter("rscCodes", QueryManager.GenerateSqlInStatment(RscCodes));
            using (var recordset = oQuery.Execute(Token))
            {
                recordset.MoveFirst();
                // The loop is bounded by RecordCount and advanced by MoveNext at the end of each
                // pass; without MoveNext the first row would be read repeatedly.
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    string rsgCode = recordset.Fields.Item("U_RscGrpCode").Value;
                    string rsgName = recordset.Fields.Item("U_RscGrpName").Value;
                    string rscCode = recordset.Fields.Item("U_RscCode").Value;

                    // The first row for each resource code wins and later rows are ignored; for
                    // example, R1 listed in G1 and then in G2 maps to G1.
                    if (!resourceGroups.ContainsKey(rscCode))
                    {
                        resourceGroups.Add(rscCode, new Tuple<string, string>(rsgCode, rsgName));
                    }

                    recordset.MoveNext();
                }
            }

            return resourceGroups;
        }

        [Log]
        public bool GetFirstAndLastDateForResourcesLoadFromDatabase(string Token,
            List<int> docEntriesToOmit,
            int documentNoFrom,
            int documentNoTo,
            string itemFrom,
            string itemTo,
            DateTime plannedEndFrom,
            DateTime plannedEndTo,
            DateTime plannedStartFrom,
            DateTime plannedStartTo,
            DateTime requiredDateFrom,
            DateTime requiredDateTo,
            string resourceFrom,
            string resourceTo,
            string resourceGroup,
            bool released,
            bool scheduled,
            bool started,
            out DateTime minDate,
            out DateTime maxDate)
        {
            // When the omit list is empty it gets -1, so the generated IN list holds one value
            // instead of none; this also changes the caller's list.
            if (docEntriesToOmit.Count == 0)
            {
                docEntriesToOmit.Add(-1);
            }

            var oQuery = new QueryManager
                       { CommandText = QueryResourceManager.GetResurce(nameof(GetFirstAndLastDateForResourcesLoadFromDatabase)) };
            oQuery.AddParameter("PdocEntriesToOmit", QueryManager.GenerateSqlInStatment(docEntriesToOmit));
            oQuery.AddParameter("PdocumentNoFrom", documentNoFrom);
            oQuery.AddParameter("PdocumentNoTo", documentNoTo);
            oQuery.AddParameter("PitemFrom", itemFrom);
            oQuery.AddParameter("PitemTo", itemTo);
            oQuery.AddParameter("PplannedEndFrom", plannedEndFrom);
            oQuery.AddParameter("PplannedEndTo", plannedEndTo);
            oQuery.AddParameter("PplannedStartFrom", plannedStartFrom);
            oQuery.AddParameter("PplannedStartTo", plannedStartTo);
            oQuery.AddParameter("PrequiredDateFrom", requiredDateFrom);
            oQuery.AddParameter("PrequiredDateTo", requiredDateTo);
            oQuery.AddParameter("PresourceFrom", resourceFrom);
            oQuery.AddParameter("PresourceTo", resourceTo);
            oQuery.AddParameter("PresourceGroup", resourceGroup);

            var docStatus = new List<string>();
            // With no status flag set, all three statuses are used, the same as setting every
            // flag; for example, released alone gives only RL.
            if (!released && !scheduled && !started)
            {
                docStatus = new List<string> { "RL", "SC", "ST" };
            }
            else
            {
                if (released)
                {
                    docStatus.Add("RL");
                }

                if (scheduled)
                {
                    docStatus.Add("SC");
                }

                if (started)
                {
                    docStatus.Add("ST");
                }
            }

            oQuery.AddParameter("Pstatus", QueryManager.GenerateSqlInStatment(docStatus));

            using (var recordset = oQuery.Execute(Token))
            {
                recordset.MoveFirst();
                // Only the first row is read; its minDate and maxDate fields fill the out values
                // and the method returns true.
                if (recordset.RecordCount > 0)
                {
                    minDate = recordset.Fields.Item("minDate").Value;
                    maxDate = recordset.Fields.Item("maxDate").Value;

                    return true;
                }

                // With no rows, the out values become the widest DateTime bounds and false tells
                // the caller no dates were found.
                minDate = DateTime.MinValue;
                maxDate = DateTime.MaxValue;

                return false;
            }
        }
    }
}
