/*
 * Schedules each group of manufacturing orders and records, per group, the references gathered
 * while scheduling it. A group is scheduled backward when one of its level-1 orders asks for it.
 * If backward scheduling fails, the intervals already booked through SavedReferences are removed
 * and the group is scheduled forward instead. The references left in SavedReferences are then
 * copied under the group's lowest-level order and cleared before the next group. GetAllLinkedTools
 * reads the tools linked to a set of resources from one query and groups them by resource code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Queries.Query;
using NLog;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.Scheduling;
using Configuration = CylaLia.ProcessForce.API.Configuration;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        private void OrganizeAndScheduleAllMors(Dictionary<IManufacturingOrder, List<string>> savingReferencesList,
            List<List<IManufacturingOrder>> finalMorList)
        {
            foreach (var traverserManufacturingOrders in finalMorList)
            {
            #region Forward / Backward Schedule
            // Reset for every group, so a fallback in an earlier group does not mark later groups
            // as failed.
            IsBackwardFailed = false;
            // WasUpdateQuantityForResourceSuccessfully statement is set for each mor because stop schedule for every mor while scheduling only important one error.
            traverserManufacturingOrders.ForEach(mor => ( mor as ManufacturingOrder ).WasUpdateQuantityForResourceSuccessfully = null);
            // Only level-1 orders decide the method: one backward order is enough, and otherwise,
            // or with no level-1 order at all, the whole group goes forward.
            if ( traverserManufacturingOrders.Where(p => ( p as ManufacturingOrder ).Level == 1).ToList().Any(r => r.U_SchedulingMtd == PF_MORSchedulingMthd.Backward) )
            {
                // On failure the intervals booked so far are released before the forward run, so
                // the group's time is not reserved twice.
                if ( !PrepareAndOrganizeMorsForSchedulingBackward(traverserManufacturingOrders, false, false) )
                {
                    IsBackwardFailed = true;
                    foreach ( var savedReference in SavedReferences )
                    {
                        RemoveIntervals(savedReference);
                    }
                    // Emptied so that only the references from the forward run are saved for this
                    // group.
                    SavedReferences.Clear();
                    PrepareAndOrganizeMorsForSchedulingForwared(traverserManufacturingOrders, false, false);
                }
            }
            else
            {
                PrepareAndOrganizeMorsForSchedulingForwared(traverserManufacturingOrders, false, false);
            }

            #endregion

            #region  FindMor witch will be the orginal for finded indormation
            // Min throws on an empty group, so every group in finalMorList must hold at least one
            // order.
            int minLevelFromMorList = traverserManufacturingOrders.Min(a => ( a as ManufacturingOrder ).Level);
            // The key is the first order found at the lowest level, and Dictionary.Add throws if
            // that order is already a key. ToList copies the references, so the Clear below does
            // not empty the stored list.
            savingReferencesList.Add(traverserManufacturingOrders.Where(p => ( p as ManufacturingOrder ).Level == minLevelFromMorList).FirstOrDefault(), SavedReferences.ToList());
            #endregion
            // Cleared so the next group starts collecting references from nothing.
            SavedReferences.Clear();
            }

        }

        
        private Dictionary<string, List<ResourceAlternative>> GetAllLinkedTools(List<string> usedResources)
        {
            Dictionary<string, List<ResourceAlternative>> Tools = new Dictionary<string, List<ResourceAlternative>>();

            // With no resources, an empty dictionary is returned and no query is run.
            if ( !usedResources.Any() )
                return Tools;

            using ( var recordset = Queries.Query.SchedulingQueries.GetAllLinkedTools(Token, usedResources) )
                for ( int i = 0; i < recordset.RecordCount; i++ )
                {
                    string ResourceCode = (string) recordset.Fields.Item("orscRscCode").Value;
                    string LinkedToolCode = (string) recordset.Fields.Item("U_LinkToolCode").Value;
                    string resourceKind = recordset.Fields.Item("U_RscType").Value.ToString();
                    ResourceType resourceType = ResourceType.Machine;
                    // A type code that matches no case keeps the Machine default.
                    switch ( resourceKind )
                    {
                        case "M":
                            resourceType = ResourceType.Machine;
                            break;
                        case "L":
                            resourceType = ResourceType.Labour;
                            break;
                        case "S":
                            resourceType = ResourceType.Subcontractor;
                            break;
                        case "T":
                            resourceType = ResourceType.Tool;
                            break;
                    }
                    double QueueTime = (double) recordset.Fields.Item("U_QueueTime").Value;
                    RateType QueueRate = ConvertToRateType(recordset.Fields.Item("U_QueueRate").Value);
                    double SetupTime = (double)recordset.Fields.Item("U_SetupTime").Value;
                    RateType SetupRate = ConvertToRateType(recordset.Fields.Item("U_SetupRate").Value);
                    double StockTime = (double)recordset.Fields.Item("U_StockTime").Value;
                    RateType StockRate = ConvertToRateType(recordset.Fields.Item("U_StockRate").Value);
                    double RunTime = (double)recordset.Fields.Item("U_RunTime").Value;
                    RateType RunRate = ConvertToRateType(recordset.Fields.Item("U_RunRate").Value);
                    // Only the exact value "Y" counts as yes; any other value, including an empty
                    // one, becomes No or false.
                    YesNoType HasCycle = recordset.Fields.Item("U_HasCycles").Value == "Y" ? YesNoType.Yes : YesNoType.No;
                    double CycleCapacity = (double) recordset.Fields.Item("U_CycleCap").Value;
                    bool isInfinite = recordset.Fields.Item("U_Infinite").Value == "Y";

                    // A resource with several linked tools gets one alternative per row, kept in
                    // the order the query returns them.
                    if ( !Tools.ContainsKey(ResourceCode) )
                        Tools.Add(ResourceCode, new List<ResourceAlternative>());

                    // Times and rates come from the row; every other argument is the same fixed
                    // value for each tool.
                    Tools[ResourceCode].Add(
                        new ResourceAlternative(LinkedToolCode, resourceType, false, isInfinite, "",
                            QueueTime, QueueRate, StockTime, StockRate, SetupTime, SetupRate, RunTime, RunRate,
                            HasCycle, CycleCapacity, 1, default(TimeSpan), default(TimeSpan), default(TimeSpan),
                            default(TimeSpan), default(TimeSpan)));
                    // Must stay at the end of the loop body, or each pass would read the same row
                    // again.
                    recordset.MoveNext();
                }
            return Tools;
        }
    }
}
