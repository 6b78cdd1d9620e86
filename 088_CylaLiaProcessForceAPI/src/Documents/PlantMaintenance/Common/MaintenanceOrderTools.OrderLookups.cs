/*
 * Builds code-to-label dictionaries for maintenance order fields: priorities come from a user
 * table read with the caller's token, while types, statuses, issue types and trigger sources are
 * fixed sets. Each call builds a new dictionary, and the methods share no state.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Translations;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        internal static Dictionary<string, string> GetMOPriorities(string token)
        {
            try
            {
                var queryManager = new QueryManager();

                // Rows come back sorted by U_Order, so priorities are added in that order after
                // the not-set entry.
                queryManager.CommandText = "SELECT \"Code\", \"U_Description\" FROM \"@CT_PF_OPRI\" ORDER BY \"U_Order\"";
                // The empty key stands for "no priority". A row whose Code is empty or repeated
                // makes Add throw ArgumentException.
                var ret = new Dictionary<string, string>
            {
                {"", Translation.GetTranslatedMessage("CT_PF_MOPriority_NotSet")}
            };

                // The using block disposes the record set on every exit, including the early
                // return.
                using (var record = queryManager.Execute(token))
                {
                    var count = record.RecordCount;
                    // With no rows, the result holds only the not-set entry.
                    if (count == 0)
                        return ret;

                    // Reads exactly RecordCount rows, and MoveNext advances the cursor after each
                    // row is copied.
                    for (var i = 0; i < count; i++)
                    {
                        var id = record.Fields.Item("Code").Value.ToString();
                        var name = record.Fields.Item("U_Description").Value.ToString();
                        ret.Add(id, name);

                        record.MoveNext();
                    }

                    return ret;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, which keeps the original stack trace.
                throw;
            }
           
        }

        internal static Dictionary<string, string> GetMOTypes()
        {
            try
            {
                var types = new Dictionary<string, string>
            {
                { "MR", "Maintenance Request" },
                { "SR", "Setup Request" },
                { "CR", "Change Over Request" },
                { "NR", "Manual Request" },
                { "BR", "Breakdown" },
                { "PR", "PM Request" }
            };

                // Sorts by label rather than code: Breakdown (BR), Change Over Request (CR),
                // Maintenance Request (MR), Manual Request (NR), PM Request (PR), Setup Request
                // (SR).
                var ordered = from x in types
                              orderby x.Value
                              select x;

                // ToDictionary builds the result from the label-sorted sequence, adding entries in
                // that order.
                var ret = ordered.ToDictionary(x => x.Key, x => x.Value);

                return ret;
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        internal static Dictionary<string, string> GetMOStatuses()
        {
            try
            {
                // Entries are not sorted; they follow the status sequence as written, with "NO"
                // (Not Set) first.
                var ret = new Dictionary<string, string>()
            {
                { "NO", "Not Set"},
                    { "WR", "Work Request"},
                    { "NS", "Not Scheduled"},
                    { "SC", "Scheduled"},
                    { "RL", "Released"},
                    { "ST", "Started"},
                    { "ON", "On Hold"},
                    { "FN", "Finished"},
                    { "CL", "Closed"},
                    { "CN", "Cancelled"},
            };

                return ret;
            }
            catch (Exception)
            {
                throw;
            }
           
        }

        internal static Dictionary<string, string> GetIssueTypes()
        {
            try
            {
                var types = new Dictionary<string, string>()
            {
                { "M", "Manual"},
            };

                // With one entry, the sort leaves the single "M" entry as it is.
                var ordered = from x in types
                              orderby x.Value
                              select x;

                var ret = ordered.ToDictionary(x => x.Key, x => x.Value);

                return ret;
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal static Dictionary<string, string> GetTriggeredBy()
        {
            try
            {
                // "N" maps to an empty label, and "B" covers orders triggered by both time and
                // meter.
                var ret = new Dictionary<string, string>()
            {
                { "N", ""},
                { "T", "Time"},
                { "M", "Meter"},
                { "B", "Time and Meter"},
                { "F", "Manually forced"},
            };

                return ret;
            }
            catch (Exception)
            {
                throw;
            }
           
        }
    }
}
