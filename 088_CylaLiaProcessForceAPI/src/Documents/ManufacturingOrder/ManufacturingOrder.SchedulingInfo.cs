/*
 * Works out scheduling dates for a manufacturing order and pushes them down to its component
 * lines. UpdateSchedulingInfo is the entry point: it first fills in start and end times on the
 * routing operations, then sets the order's planned start and end from those operations or from
 * the recommendation dates, then copies dates onto the items and stores the planned span.
 * Operations whose active resources are all labour get zero-length slots placed next to other
 * operations' times, and other operations compute their own times. Two helpers check whether a
 * form item can be edited and repair a tool row's reference to its machine row.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.Scheduling.Task;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Tools.MRP.Data;

    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Each item takes the dates of the routing operation that consumes it, matched on item
        /// code, Item type and base line equal to the item's line number; an item with no such
        /// input row gets the order's planned dates instead.
        /// </summary>
        public void UdateComponentsStartEndDate()
        {
            foreach (var item in Items)
            {
                if (RoutingOperationInputOutput.Any(p => p.U_ItemCode == item.U_ItemCode && p.U_ItemType == ManufacturingComponentType.Item && p.U_BaseLine == item.U_LineNum))
                {
                    var io = RoutingOperationInputOutput.FirstOrDefault(p => (p.U_ItemCode == item.U_ItemCode && p.U_ItemType == ManufacturingComponentType.Item && p.U_BaseLine == item.U_LineNum));
                    if (io != null)
                    {
                        // The operation is found by the pair of routing operation code and
                        // operation code; if none matches, the item keeps whatever dates it
                        // already had.
                        var routingOperation = RoutingOperations.FirstOrDefault(p => io.U_RtgOprCode == p.U_RtgOprCode && p.U_OprCode == io.U_OprCode);
                        if (routingOperation != null)
                        {
                            item.U_EndDate = routingOperation.U_OperEndDate;
                            item.U_StartDate = routingOperation.U_OperStartDate;
                        }
                    }
                }
                else
                {
                    // This fallback reads order-level dates, so it gives current values only when
                    // it runs after those dates are set, as UpdateSchedulingInfo does.
                    item.U_EndDate = U_PlannedEndDate;
                    item.U_StartDate = U_PlannedStartDate;
                }
            }
        }

        /// <summary>
        /// The order of steps matters: operation times feed the order dates, and the order dates
        /// feed the component fallback and U_AbsManTime.
        /// </summary>
        public void UpdateSchedulingInfo()
        {
            // A frozen order is left entirely as is, including component dates and U_AbsManTime.
            if (U_Freeze == YesNoType.Yes) return;
            CalculateOprationStartEndTimes();
            // DateTime.MinValue marks an operation with no start yet, so only filled rows with a
            // real start count as scheduled.
            if (RoutingOperations.Any(k => ((ManufacturingOrderRoutingOperations)k).IsRowFilled() && k.U_OperStartDate > DateTime.MinValue))
            {
                // The time field gets the same DateTime value as the date, so both carry the full
                // timestamp of the earliest scheduled start.
                U_PlannedStartDate = RoutingOperations.Where(k => ((ManufacturingOrderRoutingOperations)k).IsRowFilled() && k.U_OperStartDate > DateTime.MinValue).Min(p => p.U_OperStartDate);
                U_PlannedStartTime = U_PlannedStartDate;
                // The end is the maximum over all filled rows, so an unscheduled row holding
                // MinValue cannot pull it earlier.
                U_PlannedEndDate = RoutingOperations.Where(k => ((ManufacturingOrderRoutingOperations)k).IsRowFilled()).Max(p => p.U_OperEndDate);
                U_PlannedEndTime = U_PlannedEndDate;
            }
            else
            {
                // With no scheduled operation, the order collapses to one instant: forward
                // scheduling uses the recommendation end and backward uses the recommendation
                // start, which makes U_AbsManTime zero.
                var sDate = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndDate : U_RecommendationStartDate;
                var sTime = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndTime : U_RecommendationStartTime;
                U_PlannedStartDate = sDate;
                U_PlannedStartTime = sTime;
                U_PlannedEndDate = sDate;
                U_PlannedEndTime = sTime;
            }
            UdateComponentsStartEndDate();
            // In the scheduled branch the time fields hold full timestamps, so this span includes
            // whole days, not only clock time.
            U_AbsManTime = U_PlannedEndTime - U_PlannedStartTime;
        }

        private void CalculateOprationStartEndTimes()
        {
            // The flag stays true only if every filled resource of every filled operation is
            // Labour, whether or not it is active; it also stays true when there are no resources
            // at all.
            bool checkIfAllLabour = true;
            foreach (var item in RoutingOperations.Where(p => ((ChildBeans)p).IsRowFilled()))
            {
                foreach (var RoutingOperation in RoutingOperationResources.Where(p => ((ChildBeans)p).IsRowFilled() &&
                                                                                      p.U_RtgOprCode == item.U_RtgOprCode &&
                                                                                      p.U_OprCode == item.U_OprCode))
                {
                    if (RoutingOperation.U_RscType != ResourceType.Labour) checkIfAllLabour = false;
                }
            }
            // For an all-labour order, each operation becomes a zero-length slot at the order's
            // current planned start (forward) or planned end (backward), meaning the values held
            // before UpdateSchedulingInfo overwrites them.
            if (checkIfAllLabour)
            {
                foreach (var item in RoutingOperations.Where(p => ((ChildBeans)p).IsRowFilled()))
                {
                    var op = ((ManufacturingOrderRoutingOperations)item);
                    if (U_SchedulingMtd == PF_MORSchedulingMthd.Forward)
                    {
                        op.U_OperStartDate = this.U_PlannedStartDate;
                        op.U_OperStartTime = this.U_PlannedStartTime;
                        op.U_OperEndDate = this.U_PlannedStartDate;
                        op.U_OperEndTime = this.U_PlannedStartTime;
                    }
                    else
                    {
                        op.U_OperStartDate = this.U_PlannedEndDate;
                        op.U_OperStartTime = this.U_PlannedEndTime;
                        op.U_OperEndDate = this.U_PlannedEndDate;
                        op.U_OperEndTime = this.U_PlannedEndTime;
                    }
                }
            }
            else
            {
                foreach (var item in RoutingOperations.Where(p => ((ChildBeans)p).IsRowFilled()))
                {
                    // Only active resources count here; for example, two active labour rows and
                    // one inactive machine give 2 == 2 and take the labour path, while adding an
                    // active machine gives 2 vs 3.
                    int totalResources = RoutingOperationResources.Count(p =>
                                                                                 ((ChildBeans)p).IsRowFilled() &&
                                                                                 p.U_RtgOprCode == item.U_RtgOprCode &&
                                                                                 p.U_OprCode == item.U_OprCode &&
                                                                                 p.U_Active == YesNoType.Yes);

                    int totalLabors = RoutingOperationResources.Count(p =>
                                                                                ((ChildBeans)p).IsRowFilled() &&
                                                                                p.U_RtgOprCode == item.U_RtgOprCode &&
                                                                                p.U_OprCode == item.U_OprCode &&
                                                                                p.U_RscType == ResourceType.Labour &&
                                                                                p.U_Active == YesNoType.Yes);

                    // An operation is treated as labour-only only if it has at least one active
                    // resource and all of them are Labour.
                    if (totalResources == totalLabors && totalLabors > 0)
                    {
                        var op = ((ManufacturingOrderRoutingOperations)item);
                        // A labour-only operation takes no time of its own, so it is pinned to the
                        // latest Finish among its predecessors.
                        if (op.Predacessors != null && op.Predacessors.Any())
                        {
                            var predacessorsMaxFinishDate = op.Predacessors.Max(p => p.Finish);

                            op.U_OperStartTime = predacessorsMaxFinishDate;
                            op.U_OperStartDate = predacessorsMaxFinishDate;
                            op.U_OperEndDate = predacessorsMaxFinishDate;
                            op.U_OperEndTime = predacessorsMaxFinishDate;
                        }
                        else if (op.Sucessors != null && op.Sucessors.Any())
                        {
                            // Only successors with a positive U_TotalSeconds are considered, and
                            // the operation is pinned to the earliest Start among them.
                            var ops = op.Sucessors.Where(p => ((ManufacturingOrderRoutingOperations)p).U_TotalSeconds > TimeSpan.Zero).ToArray();
                            if (ops.Any())
                            {
                                var successorsMinStartDate = ops.Min(p => p.Start);

                                op.U_OperStartTime = successorsMinStartDate;
                                op.U_OperStartDate = successorsMinStartDate;
                                op.U_OperEndDate = successorsMinStartDate;
                                op.U_OperEndTime = successorsMinStartDate;
                            }
                            else
                            {
                                // If no successor has a duration, the earliest start among all
                                // operations with a positive duration is used; this list is not
                                // restricted to filled rows.
                                var ops2 = RoutingOperations.Where(p => p.U_TotalSeconds > TimeSpan.Zero).ToArray();
                                if (ops2.Any())
                                {
                                    var successorsMinStartDate = ops2.Min(p => p.U_OperStartTime);

                                    op.U_OperStartTime = successorsMinStartDate;
                                    op.U_OperStartDate = successorsMinStartDate;
                                    op.U_OperEndDate = successorsMinStartDate;
                                    op.U_OperEndTime = successorsMinStartDate;
                                }
                                else
                                {
                                    var date1 = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndDate : U_RecommendationStartDate;
                                    var time1 = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndTime : U_RecommendationStartTime;

                                    // The date part of the chosen date is combined with the hour
                                    // and minute of the time, and seconds are dropped; for
                                    // example, a time of 14:35:50 gives 14:35:00 on the chosen
                                    // day. The date fields get this combined value and the time
                                    // fields keep the raw time.
                                    date1 = new DateTime(date1.Year, date1.Month, date1.Day, time1.Hour, time1.Minute, 0);

                                    op.U_OperStartTime = time1;
                                    op.U_OperStartDate = date1;
                                    op.U_OperEndDate = date1;
                                    op.U_OperEndTime = time1;
                                }
                            }
                        }
                        else
                        {
                            // Unlike the successor fallback, this also skips operations whose
                            // start is still MinValue.
                            var ops2 = RoutingOperations.Where(p => p.U_TotalSeconds > TimeSpan.Zero && p.U_OperStartDate != DateTime.MinValue).ToArray();
                            if (ops2.Any())
                            {
                                var successorsMinStartDate = ops2.Min(p => p.U_OperStartTime);

                                op.U_OperStartTime = successorsMinStartDate;
                                op.U_OperStartDate = successorsMinStartDate;
                                op.U_OperEndDate = successorsMinStartDate;
                                op.U_OperEndTime = successorsMinStartDate;
                            }
                            else
                            {
                                var date1 = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndDate : U_RecommendationStartDate;
                                var time1 = U_SchedulingMtd == PF_MORSchedulingMthd.Forward ? U_RecommendationEndTime : U_RecommendationStartTime;

                                date1 = new DateTime(date1.Year, date1.Month, date1.Day, time1.Hour, time1.Minute, 0);

                                op.U_OperStartTime = time1;
                                op.U_OperStartDate = date1;
                                op.U_OperEndDate = date1;
                                op.U_OperEndTime = time1;
                            }
                        }
                    }
                    else if (RoutingOperationResources.Where(p => ((ChildBeans)p).IsRowFilled() &&
                                                                                      p.U_RtgOprCode == item.U_RtgOprCode &&
                                                                                      p.U_OprCode == item.U_OprCode).Any(p => p.U_Active == YesNoType.Yes))
                    {
                        var op = ((ManufacturingOrderRoutingOperations)item);
                        // Timing is calculated from the current clock, so repeated runs can give
                        // different results.
                        op.CalculateOperationTimeTotal(DateTime.Now);
                    }
                }
            }
        }

        /// <summary>
        /// Only edit, matrix and combo-box items count as editable; every other form item type
        /// returns false.
        /// </summary>
        private static bool ItemIsEditable(SAPbouiCOM.Item item)
        {
            bool edit = true;
            if (item.Type != BoFormItemTypes.it_EDIT &&
                item.Type != BoFormItemTypes.it_MATRIX &&
                item.Type != BoFormItemTypes.it_COMBO_BOX)
            {
                edit = false;
            }
            return edit;
        }

        /// <summary>
        /// Looks for active resource rows on the same routing and routing operation whose resource
        /// code equals the tool line's machine code. Exactly one match sets U_MachineLineNum and
        /// returns true; zero or several matches leave the line unchanged and return false.
        /// </summary>
        private bool TryFixToolReferenceToResource(IManufacturingOrderRoutingOperationResources line)
        {
            var resourcesReferences = RoutingOperationResources.Where(p => p.U_RtgCode == line.U_RtgCode &&
                            p.U_RtgOprCode == line.U_RtgOprCode &&
                            p.U_RscCode == line.U_MachineCode &&
                            p.U_Active == YesNoType.Yes);

            if (resourcesReferences.Count() == 1)
            {
                line.U_MachineLineNum = resourcesReferences.First().U_LineNum;
                return true;
            }

            return false;
        }

        private IEnumerable<IManufacturingOrderRoutingOperationResources> GetMissingmachineLineNumReferences()
        {
            // Selects active tool rows that name a machine, but whose U_MachineLineNum and machine
            // code together match no resource row; inactive rows still count as valid targets.
            var result = RoutingOperationResources.Where(
                p => p.U_Active == YesNoType.Yes &&
                     p.U_RscType == ResourceType.Tool &&
                     !string.IsNullOrEmpty(p.U_MachineCode) &&
                     !RoutingOperationResources.Any(k => k.U_LineNum == p.U_MachineLineNum && p.U_MachineCode == k.U_RscCode)).ToArray();

            // The result is materialised, so changing U_MachineLineNum on the returned rows, for
            // example through TryFixToolReferenceToResource, does not change the set a caller is
            // iterating.
            return result;
        }
    }
}
