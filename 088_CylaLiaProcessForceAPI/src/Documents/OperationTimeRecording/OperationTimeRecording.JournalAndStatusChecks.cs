/*
 * Builds the journal remark for an operation time recording, checks its filled lines against their
 * manufacturing orders and settings, and deactivates routing resource tasks that those lines mark
 * for closing. Orders that get loaded are cached in documentsToUpdate, keyed by order with a flag.
 * getMor adds each order with false, and ChangeMORStatusToRequiredUpdate sets the flag to true
 * once a resource's U_Active changes. CheckOpenCloseResourceTask reads its work list from
 * getMor16ToChange and carries each new state over to the resources that share the line, or to the
 * linked machine. CheckPFStatuses and ValidateCloseTaskField throw instead of returning a result.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording
    {
        /// <summary>
        /// Sets U_JrnlRemark from a translated template, filled in with the distinct base document
        /// numbers of the filled lines.
        /// </summary>
        [Log]
        internal void UpdateJournalReferences()
        {
            var mopConnectiond = from p in Lines
                                 where (p as ChildBeans).IsRowFilled()
                                 select p.U_BaseDocNum;
            // Distinct keeps a number only once, even when many lines point at the same base
            // document.
            mopConnectiond = mopConnectiond.Distinct();
            var mopConns = new StringBuilder();
            foreach (var mopConnection in mopConnectiond)
            {
                // Each number is followed by a comma, so the text always ends in one trailing
                // comma when it is not empty.
                mopConns.AppendFormat("{0},", mopConnection);
            }
            var length = mopConns.ToString().Length;

            // Substring drops that final comma. For numbers 5, 5 and 7 the builder holds "5,7,"
            // and the remark gets "5,7". With no filled lines the template gets an empty string,
            // which keeps length - 1 from going below zero.
            U_JrnlRemark = Translation.GetTranslatedMessage("CT_PF_OTRJrnRemarks",!string.IsNullOrEmpty(mopConns.ToString()) ? mopConns.ToString().Substring(0, length - 1) : string.Empty);
        }

        /// <summary>
        /// Throws a UDOException if any filled line's base entry is a manufacturing order whose
        /// U_Status is CL or FI. It returns quietly when the query finds no such order.
        /// </summary>
        private void CheckPFStatuses()
        {
            var docEntries = (from p in Lines
                              where ((OperationTimeRecordingLines)p).IsRowFilled()
                              select p.U_BaseEntry);
            var mordEntries = new QueryManager()
            {
                CommandText =
                    @"select ""DocEntry""  from ""@CT_PF_OMOR"" where ""U_Status"" in ('CL','FI') and ""DocEntry"" in (@DocEntry)"
            };
            // The base entries are turned into an IN list by GenerateSqlInStatment and passed as
            // the DocEntry parameter.
            mordEntries.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment(docEntries));
            using (var resultOfReaderMor = mordEntries.Execute(Token))
            {
                if (resultOfReaderMor.RecordCount > 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeRecordingMorIsClosed"), UDOCode);
                }
            }
        }

        /// <summary>
        /// Returns one (entry, line number, new active state) tuple for each run-time task that
        /// should change. A task counts as marked for closing when any line in its group has
        /// U_CloseTask set to Yes.
        /// </summary>
        private List<Tuple<int, int, bool>> getMor16ToChange()
        {
            var lst = new List<Tuple<int, int, bool>>();
            // Groups filled RunTime lines by base entry and base line number, so several lines on
            // one task give a single entry.
            var linesToChange = (from p in Lines
                                 where (p as ChildBeans).IsRowFilled() && p.U_TimeType == RecordingTimeType.RunTime
                                 group p by new { p.U_BaseEntry, p.U_BaseLineNum }
                                     into sourceGroup
                                 select new { sourceGroup.Key.U_BaseEntry, sourceGroup.Key.U_BaseLineNum, CLoseTask = (sourceGroup.Any(l => l.U_CloseTask == YesNoType.Yes)) }).ToList();
            var docs = linesToChange.Select(p => p.U_BaseEntry).Distinct().ToList();
            // With no run-time lines there is nothing to look up, so the query is skipped.
            if (!docs.Any())
            {
                return lst;
            }
            var results = new List<Tuple<int, int, string, string>>();
            using (var resultOfReader =
                Queries.Query.SchedulingQueries.CheckStatusOfTask(Token, docs))
            {
                for (int i = 0; i < resultOfReader.RecordCount; i++)
                {
                    // Each row is read as DocEntry, U_LineNum, U_Active and Close, in that order.
                    // The matching below uses the first three.
                    var allocations = new Tuple<int, int, string, string>(resultOfReader.Fields.Item("DocEntry").Value,
                        resultOfReader.Fields.Item("U_LineNum").Value,resultOfReader.Fields.Item("U_Active").Value, resultOfReader.Fields.Item("Close").Value);
                    results.Add(allocations);
                    resultOfReader.MoveNext();
                }
            }
            foreach (var item in linesToChange)
            {
                // FirstOrDefault returns null when the query gave no row for this task, and the
                // check below then skips it.
                var tp = results.FirstOrDefault(p => p.Item1 == item.U_BaseEntry && p.Item2 == item.U_BaseLineNum);
                // Keeps only tasks the query returned, that some line marks for closing, and whose
                // U_Active is "Y" in any letter case. Because of the close condition, Item3 in the
                // returned list is always false, so the task is made inactive.
                if (tp != null && item.CLoseTask && tp.Item3.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                {
                    lst.Add(new Tuple<int, int, bool>(item.U_BaseEntry, item.U_BaseLineNum, !item.CLoseTask));
                }
            }
            return lst;
        }

        /// <summary>
        /// Returns the cached manufacturing order with this DocEntry. On a miss it creates one,
        /// loads it by key and caches it with its update flag set to false.
        /// </summary>
        private IManufacturingOrder getMor(int docetnry)
        {

            // On a miss the default KeyValuePair has a null Key, which is what the null check
            // relies on.
            var res = documentsToUpdate.FirstOrDefault(p => p.Key.DocEntry == docetnry).Key;
            if (res == null)
            {
                res = Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                res.GetByKey(docetnry.ToString());
                documentsToUpdate.Add(res, false);
            }
            return res;
        }

        /// <summary>
        /// Applies each change from getMor16ToChange to the resource on the cached order. First
        /// throws if the order has no resource with that DocEntry and line number.
        /// </summary>
        private void CheckOpenCloseResourceTask()
        {
            foreach (var item in getMor16ToChange())
            {
                var mor = getMor(item.Item1);
                var rsc = (mor).RoutingOperationResources.First(x => ((ManufacturingOrderRoutingOperationResources)x).DocEntry == item.Item1 && ((ManufacturingOrderRoutingOperationResources)x).U_LineNum == item.Item2);
                var newStatur = item.Item3 ? YesNoType.Yes : YesNoType.No;
                if (newStatur != ((ManufacturingOrderRoutingOperationResources)rsc).U_Active)
                {
                    ((ManufacturingOrderRoutingOperationResources)rsc).U_Active = newStatur;
                    // Marks the order for update only when the value actually changed.
                    ChangeMORStatusToRequiredUpdate(mor);

                }
                // The resource's state after the change, which is then copied to related
                // resources.
                var operationGroup = ((ManufacturingOrderRoutingOperationResources)rsc).U_Active;
                // For a machine, every resource with the same DocEntry and U_LineNum gets the
                // machine's state.
                if (rsc.U_RscType == ResourceType.Machine)
                {
                    foreach (var resourceInGroup in mor.RoutingOperationResources.Where(x => ((ManufacturingOrderRoutingOperationResources)x).DocEntry == item.Item1 && ((ManufacturingOrderRoutingOperationResources)x).U_LineNum == item.Item2).ToList())
                    {
                        if (((ManufacturingOrderRoutingOperationResources)resourceInGroup).U_Active != operationGroup)
                        {
                            ((ManufacturingOrderRoutingOperationResources)resourceInGroup).U_Active = operationGroup;
                            ChangeMORStatusToRequiredUpdate(mor);
                        }
                    }
                }
                else if (rsc.U_RscType != ResourceType.Machine && (!string.IsNullOrEmpty(rsc.U_MachineCode)) && rsc.U_MachineLineNum > 0)
                {
                    if (mor.RoutingOperationResources.Any(x => x.U_RscType == ResourceType.Machine))
                    {
                        var machine = mor.RoutingOperationResources.FirstOrDefault(x => x.U_RscType == ResourceType.Machine && x.U_LineNum == rsc.U_MachineLineNum);
                        // A machine row is only changed if it has a resource code and its state
                        // differs.
                        if (machine != null && !String.IsNullOrEmpty(machine.U_RscCode) && ((ManufacturingOrderRoutingOperationResources)machine).U_Active != operationGroup)
                        {
                            ((ManufacturingOrderRoutingOperationResources)machine).U_Active = operationGroup;
                            ChangeMORStatusToRequiredUpdate(mor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the order's flag to true only when the order is already in documentsToUpdate.
        /// Otherwise nothing happens.
        /// </summary>
        private void ChangeMORStatusToRequiredUpdate(IManufacturingOrder mor)
        {
            if (documentsToUpdate != null && documentsToUpdate.ContainsKey(mor))
            {
                documentsToUpdate[mor] = true;
            }
        }

        /// <summary>
        /// Checks each filled line marked to close its task, and throws with a list of the records
        /// the scheduling query returns. Which query is used depends on the U_PDCClChi setting.
        /// </summary>
        private void ValidateCloseTaskField()
        {
            var lines = Lines.Where(p => (p as ChildBeans).IsRowFilled() && p.U_CloseTask == YesNoType.Yes).ToArray();
            if (!lines.Any())
                return;

            var lineName = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_PDCClChi");
            // A setting of "y", trimmed and in any letter case, chooses the ForCLoseSteToYes
            // query. Any other value chooses the ForCLoseSteToNo query.
            if(lineName.Trim().Equals("y", StringComparison.InvariantCultureIgnoreCase))
            {
                foreach (var lline in lines)
                {
                    using (var recordSet =
                        Queries.Query.SchedulingQueries.ValidateCloseTaskFieldForCLoseSteToYes(Token, lline.U_BaseEntry, lline.U_BaseLineNum, U_BaseCode))
                    {
                        string resourcesResult = string.Empty;
                        for (var i = 0; i < recordSet.RecordCount; i++)
                        {
                            var code = recordSet.Fields.Item("Code").Value;
                            var emplId = recordSet.Fields.Item("U_EmplID").Value;
                            // Each row adds "Code - EmplID" and a newline to the text shown in the
                            // exception.
                            resourcesResult += string.Format("{0} - {1} \n", code, emplId);
                            recordSet.MoveNext();
                        }

                        if (recordSet.RecordCount > 0)
                        {
                            // The first line that returns rows stops the loop, so only that line's
                            // records are reported.
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_ValidateCloseTaskFieldForCloseSteToYes") + "\n" + resourcesResult);
                        }
                    }
                }

                // Returning here keeps the No-setting query from also running.
                return;
            }

            foreach (var lline in lines)
            {
                using (var recordSet =
                        Queries.Query.SchedulingQueries.ValidateCloseTaskFieldForCLoseSteToNo(Token, lline.U_BaseEntry, lline.U_BaseLineNum, U_BaseCode))
                {
                    string resourcesResult = string.Empty;
                    for (var i = 0; i < recordSet.RecordCount; i++)
                    {
                        var code = recordSet.Fields.Item("Code").Value;
                        var emplId = recordSet.Fields.Item("U_EmplID").Value;
                        resourcesResult += string.Format("{0} - {1} \n", code, emplId);
                        recordSet.MoveNext();
                    }

                    if (recordSet.RecordCount > 0)
                    {
                        // Throws with the same translated message as the Yes branch, followed by
                        // the records of the first line that returns rows.
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_ValidateCloseTaskFieldForCloseSteToYes") + "\n" + resourcesResult);
                    }
                }
            }
        }
    }
}
