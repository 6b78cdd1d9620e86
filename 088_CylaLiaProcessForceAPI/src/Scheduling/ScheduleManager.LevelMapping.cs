/*
 * Schedules manufacturing orders forward, level by level from the highest Level down to 1, so that
 * an order is placed only after the predecessors it depends on have been handled. Two helpers copy
 * Level between the IManufacturingOrderTask view and the ManufacturingOrder view of the same
 * objects, and re-sort each group by descending Level. When freeze optimisation is requested, the
 * lowest-level frozen order under each level-1 order is found recursively. Its predecessor tree is
 * scheduled backward first and then counts as already handled. Forward scheduling stops early with
 * a warning when computed dates clash with a frozen order's dates.
 */
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Database.QueryManager;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.Task;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Serialization;
using NLog;
using NLog.Fluent;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {      
        /// <summary>
        /// Copies each task's Level, read through IManufacturingOrderTask, onto the same object
        /// read as ManufacturingOrder. It then replaces every group in the outer list with a new
        /// list sorted by descending Level. Every item must be a ManufacturingOrder, because the
        /// result of the as-cast is dereferenced directly.
        /// </summary>
        public static void MapLevelsFromInterfacesToManufatucturingObjectsAndOrder(List<List<IManufacturingOrderTask>> listOfGroupsWithMors)
        {
            for (int i = 0; i < listOfGroupsWithMors.Count; i++)
            {
                for (int j = 0; j < listOfGroupsWithMors[i].Count; j++)
                {
                    (listOfGroupsWithMors[i][j] as ManufacturingOrder).Level = listOfGroupsWithMors[i][j].Level;
                }
                // OrderByDescending is stable, so items with equal Level keep their previous
                // order; for example, levels [1,3,2,3] become [3,3,2,1] with the two 3s in their
                // original relative order.
                listOfGroupsWithMors[i] = listOfGroupsWithMors[i].OrderByDescending(p => p.Level).ToList();
            }
        }
        /// <summary>
        /// Mirror of the method above: copies Level from the ManufacturingOrder view back to the
        /// interface view, then sorts each group the same way.
        /// </summary>
        private static void MapLevelsFromManufacturingOrderObjectsToInterfaces(List<List<IManufacturingOrderTask>> listOfGroupsWithMors)
        {
            for (int i = 0; i < listOfGroupsWithMors.Count; i++)
            {
                for (int j = 0; j < listOfGroupsWithMors[i].Count; j++)
                {
                    listOfGroupsWithMors[i][j].Level = (listOfGroupsWithMors[i][j] as ManufacturingOrder).Level;
                }
                listOfGroupsWithMors[i] = listOfGroupsWithMors[i].OrderByDescending(p => p.Level).ToList();
            }
        }
        /// <summary>
        /// Maps a short rate code to RateType; for example, "PPM" gives PiecesPerMinute. Matching
        /// is exact and case-sensitive, and any other string, including null, reaches the default
        /// case.
        /// </summary>
        private static RateType ConvertToRateType(string rateType)
        {
            switch (rateType)
            {
                case "FS":
                    return RateType.FixedSeconds;
                case "FM":
                    return RateType.FixedMinutes;
                case "FH":
                    return RateType.FixedHours;
                case "SPP":
                    return RateType.SecondsPerPiece;
                case "MPP":
                    return RateType.MinutesPerPiece;
                case "HPP":
                    return RateType.HoursPerPiece;
                case "PPS":
                    return RateType.PiecesPerSecond;
                case "PPM":
                    return RateType.PiecesPerMinute;
                case "PPH":
                    return RateType.PiecesPerHour;
                // Unrecognised codes are treated as fixed hours rather than rejected.
                default:
                    return RateType.FixedHours;
            }
        }
        
        private void PrepareAndOrganizeMorsForSchedulingForwared(List<IManufacturingOrder> morList, bool optimizeFreeze = false, bool ignoreReady = false)
        {
            // Holds the orders already handled in this run, whether scheduled or left frozen. The
            // outer loop runs until this list is as long as morList, and the readiness and
            // start-date checks read from it.
            List<IManufacturingOrder> docEntriesOfScheduledMors = new List<IManufacturingOrder>();
            if (optimizeFreeze && morList.Any(p => p.U_Freeze == YesNoType.Yes))
            {
                var morWithMinLevelAndFreezed = new List<IManufacturingOrder>();
                // For each level-1 order, finds the lowest-level frozen order in its predecessor
                // tree; an order reached from several level-1 orders is kept once, compared with
                // ==.
                foreach (var mor in morList.Where(p => ((p as IManufacturingOrderTask).Level == 1)))
                {
                    var freezedMO = GetFreezedMOMinLevel(mor);
                    if (freezedMO != null && !morWithMinLevelAndFreezed.Any(p => p == freezedMO))
                    {
                        morWithMinLevelAndFreezed.Add(freezedMO);
                    }
                }
                foreach (var freezedMo in morWithMinLevelAndFreezed)
                {
                    // The returned tree is marked as handled, so the forward loop below skips
                    // these orders. It is then scheduled backward, and its scheduling method is
                    // set to Forward.
                    List<IManufacturingOrder> bwTree = GetPredacessorsMOTree(freezedMo, docEntriesOfScheduledMors);
                    docEntriesOfScheduledMors.AddRange(bwTree);
                    PrepareAndOrganizeMorsForSchedulingBackward(bwTree,false,true);
                    ChangeSchedulingMethod(bwTree, PF_MORSchedulingMthd.Forward);
                }
            }
            // Each pass walks the levels from highest down to 1. An order whose predecessors are
            // not all handled yet is skipped and picked up on a later pass.
            while (docEntriesOfScheduledMors.Count < morList.Count)
            {
                // Max reads Level through ManufacturingOrder while the filter below reads it
                // through the interface, so both views must hold the same value.
                var maxLevel = morList.Max(p => (p as ManufacturingOrder).Level);
                while (maxLevel > 0)
                {
                    foreach (var mor in morList.Where(r => (r as IManufacturingOrderTask).Level == maxLevel).ToList())
                    {
                        if (!docEntriesOfScheduledMors.Contains(mor))
                        {
                            if ((mor as IManufacturingOrderTask).Predacessor.Count > 0)
                            {
                                bool isReady = true;
                                // With ignoreReady, an order is scheduled even when some of its
                                // predecessors are not yet handled.
                                if (!ignoreReady)
                                {
                                    for (int i = 0; i < (mor as IManufacturingOrderTask).Predacessor.Count; i++)
                                    {
                                        if (!docEntriesOfScheduledMors.Contains((mor as IManufacturingOrderTask).Predacessor[i] as IManufacturingOrder))
                                            isReady = false;
                                    }
                                }
                                if (!isReady)
                                    continue;
                                // The method is captured before scheduling, so the rollback check
                                // below uses the value the order had on entry.
                                var scheduleMethod = mor.U_SchedulingMtd;
                                // Frozen orders keep their dates and are only marked as handled.
                                if (mor.U_Freeze == YesNoType.No)
                                {
                                    DateTime startDate = DateTime.MinValue;

                                    // If any predecessor is frozen, the start is the latest
                                    // planned end among frozen predecessors. Otherwise it is the
                                    // latest planned end among handled predecessors, falling back
                                    // to the order's own recommended start; for example,
                                    // predecessors ending 10:00 and 14:00 give a start of 14:00.
                                    if ((mor as IManufacturingOrderTask).Predacessor.Any(p => (p as IManufacturingOrder).U_Freeze == YesNoType.Yes))
                                    {
                                        startDate = (mor as IManufacturingOrderTask).Predacessor.Where(p => (p as IManufacturingOrder).U_Freeze == YesNoType.Yes).Max(r => GetDateTime((r as IManufacturingOrder).U_PlannedEndDate, (r as IManufacturingOrder).U_PlannedEndTime));
                                    }
                                    else
                                    {
                                        startDate = (mor as IManufacturingOrderTask).Predacessor.Where(r => docEntriesOfScheduledMors.Any(d => d == r)).Select(r => GetDateTime((r as IManufacturingOrder).U_PlannedEndDate, (r as IManufacturingOrder).U_PlannedEndTime)).DefaultIfEmpty(GetDateTime(mor.U_RecommendationStartDate, mor.U_RecommendationStartTime)).Max();
                                    }
                                    // The same DateTime is written to the date and time fields,
                                    // for both start and end, before the concrete scheduling call.
                                    mor.U_RecommendationStartDate = startDate;
                                    mor.U_RecommendationStartTime = startDate;
                                    mor.U_RecommendationEndDate = startDate;
                                    mor.U_RecommendationEndTime = startDate;
                                    ScheduleConcreteMor(mor, startDate, PF_MORSchedulingMthd.Forward);
                                }
                                docEntriesOfScheduledMors.Add(mor);
                                if ((mor as IManufacturingOrderTask).Predacessor == null)
                                    continue;
                                // After placing, the order's planned start may still be earlier
                                // than the latest end of its handled predecessors. In that case a
                                // freeze-conflict warning is shown on UI connections and the whole
                                // run stops, leaving later orders unscheduled.
                                if ((mor as IManufacturingOrderTask).Predacessor.Any(pr => docEntriesOfScheduledMors.Any(en => en == pr)))
                                {
                                    if ((mor as IManufacturingOrderTask).Predacessor.Where(pr => docEntriesOfScheduledMors.Any(en => en == pr)).Max(b => GetDateTime((b as IManufacturingOrder).U_PlannedEndDate, (b as IManufacturingOrder).U_PlannedEndTime)) > GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime))
                                    {
                                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                                        {
                                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_SchedulingWrongBecauseOfFreeze", mor.DocNum), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                                        }
                                        // If backward scheduling has failed and the order was
                                        // originally Backward, its method is set back to Backward
                                        // before returning.
                                        if (IsBackwardFailed && scheduleMethod == PF_MORSchedulingMthd.Backward)
                                        {
                                            ChangeSchedulingMethod(mor, PF_MORSchedulingMthd.Backward);
                                        }
                                        return;
                                    }
                                }

                            }
                            else
                            {
                                // Orders without predecessors start from their recommended start;
                                // after a failed backward pass, that start is first reset to the
                                // company's current date and time.
                                var scheduleMethod = mor.U_SchedulingMtd;
                                if (mor.U_Freeze == YesNoType.No)
                                {
                                    if (IsBackwardFailed)
                                    {
                                        var dt = ConnectionHolder.GetCompanyDateTime(Token);
                                        mor.U_RecommendationStartDate = dt;
                                        mor.U_RecommendationStartTime = dt;
                                    }
                                    ScheduleConcreteMor(mor, GetDateTime(mor.U_RecommendationStartDate, mor.U_RecommendationStartTime), PF_MORSchedulingMthd.Forward);
                                }
                                docEntriesOfScheduledMors.Add(mor);
                                if ((mor as IManufacturingOrderTask).Sucessors == null)
                                    continue;

                                // The order must end no later than the earliest planned start of
                                // any frozen successor; otherwise the run stops with the same
                                // warning.
                                if ((mor as IManufacturingOrderTask).Sucessors.Any(x => (x as IManufacturingOrder).U_Freeze == YesNoType.Yes))
                                {
                                    if ((mor as IManufacturingOrderTask).Sucessors.Where(a => (a as IManufacturingOrder).U_Freeze == YesNoType.Yes).Min(b => GetDateTime((b as IManufacturingOrder).U_PlannedStartDate, (b as IManufacturingOrder).U_PlannedStartTime)) < GetDateTime(mor.U_PlannedEndDate, mor.U_PlannedEndTime))
                                    {
                                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                                        {
                                            ConnectionHolder.Application.StatusBar.SetText(Translation.GetTranslatedMessage("CT_PF_SchedulingWrongBecauseOfFreeze", mor.DocNum), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                                        }
                                        // Same rollback as in the branch above, but written
                                        // straight to the field without validation.
                                        if (IsBackwardFailed && scheduleMethod == PF_MORSchedulingMthd.Backward)
                                        {
                                            (mor as ManufacturingOrder).FieldDictionary["U_SchedulingMtd"].SetValueWithoutValidation(PF_MORSchedulingMthd.Backward);
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Moves to the next lower level; levels 0 and below are never visited.
                    maxLevel--;
                }
            }
        }

        /// <summary>
        /// Recursively searches mo and its predecessor tree for frozen orders and returns the one
        /// with the smallest Level, or null when none is frozen. For example, a frozen order at
        /// level 2 with a frozen predecessor at level 3 returns the level-2 order. On equal levels
        /// the first one found is kept: mo itself, then predecessors in list order.
        /// </summary>
        private IManufacturingOrder GetFreezedMOMinLevel(IManufacturingOrder mo)
        {
            // A frozen level-1 order is returned at once, without searching below it.
            if ((mo as IManufacturingOrderTask).Level == 1 && mo.U_Freeze == YesNoType.Yes)
            {
                return mo;
            }
            // Leaf case: the answer is the order itself if it is frozen.
            if (!(mo as IManufacturingOrderTask).Predacessor.Any())
            {                
                if (mo.U_Freeze == YesNoType.Yes)
                {
                    return mo;
                }
                else
                {
                    return null;
                }
            }
            IManufacturingOrder minLevelFreezedMo = null;           
            if (mo.U_Freeze == YesNoType.Yes)
            {
                minLevelFreezedMo = mo;
            }
            foreach (var subMO in (mo as IManufacturingOrderTask).Predacessor)
            {
                var freezedMo = GetFreezedMOMinLevel(subMO as IManufacturingOrder);
                if (freezedMo != null)
                {
                    // Only a strictly lower Level replaces the current candidate.
                    if (minLevelFreezedMo == null)
                    {
                        minLevelFreezedMo = freezedMo;
                    }
                    else if ((minLevelFreezedMo as IManufacturingOrderTask).Level > (freezedMo as IManufacturingOrderTask).Level)
                    {
                        minLevelFreezedMo = freezedMo;
                    }
                }
            }
            return minLevelFreezedMo;
        }

    }
}
