using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling.Helpers;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Placing one order on the resource calendars, forward and backward. Written for this port
    /// from the callers (ManufacturingOrder.CalculateManufacturingTimes, OrderlessProductionDocument,
    /// PrepareAndOrganizeMorsForSchedulingForwared, Evaluate and MoveAndCalculate) and from the
    /// building blocks kept in the sources (OperationForwardCalulation, GetOverlayedStartTimeSpan,
    /// Evaluate, MoveAndCalculate, ManufacturingOrder.UpdateSchedulingInfo); the original bodies are
    /// not in the sources.
    /// </summary>
    public partial class ScheduleManager
    {
        /// <summary>The order ForwardCalculations is working on (read by IsPDCOpenedTaskExist).</summary>
        private IManufacturingOrder currentlyCalculatedMor;

        /// <summary>Task statuses per saved order, read once per manager.</summary>
        private readonly Dictionary<int, List<TaskStatusHelper>> taskStatusesByDocEntry = new Dictionary<int, List<TaskStatusHelper>>();

        /// <summary>
        /// Schedules one order on its own: forward from its planned start or backward to its
        /// planned end (the required date when none is set), as U_SchedulingMtd says. The order is
        /// changed in memory only; the caller saves it. Its own stored bookings are left out of the
        /// resource calendars. A backward plan that would have to start before the company's
        /// current time is replaced by a forward plan from that time, as in the multi-order run.
        /// </summary>
        /// <param name="mor">The order to schedule.</param>
        /// <param name="changeStatus">A not scheduled order becomes scheduled.</param>
        /// <param name="updateResourceQuantities">Resource quantities are brought up to date with
        /// the quantities already reported (UpdateQuantityForResource) before planning; otherwise
        /// only the reported quantities and task statuses are read.</param>
        public void Schedule(IManufacturingOrder mor, bool changeStatus, bool updateResourceQuantities)
        {
            if (mor == null)
                throw new ArgumentNullException(nameof(mor));

            if (mor.DocEntry > 0 && !ExcludedMORsDocEntry.Contains(mor.DocEntry))
                ExcludedMORsDocEntry.Add(mor.DocEntry);

            if (changeStatus && mor.U_Status == ManufacturingOrderStatus.NotScheduled)
                mor.U_Status = ManufacturingOrderStatus.Scheduled;

            var order = mor;
            if (updateResourceQuantities)
                UpdateQuantityForResource(ref order, new SchedulingContainer(false), false, false);
            else
                FillReceiptedQtyOnMor(ref order);

            DateTime now = ConnectionHolder.GetCompanyDateTime(Token);
            var method = mor.U_SchedulingMtd;
            DateTime date;
            if (method == PF_MORSchedulingMthd.Backward)
            {
                date = mor.U_PlannedEndDate.IsValidDate()
                    ? GetDateTime(mor.U_PlannedEndDate, mor.U_PlannedEndTime)
                    : (mor.U_RequiredDate.IsValidDate() ? GetDateTime(mor.U_RequiredDate, mor.U_RequiredTime) : now);
                mor.U_RecommendationEndDate = date;
                mor.U_RecommendationEndTime = date;
            }
            else
            {
                date = mor.U_PlannedStartDate.IsValidDate() ? GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime) : now;
                mor.U_RecommendationStartDate = date;
                mor.U_RecommendationStartTime = date;
            }

            var resources = GetUsableResources(mor);
            if (IsRscBalanceEnabled())
            {
                List<string> alternatives;
                SetAlternativeResources(new List<IManufacturingOrder> { mor }, out alternatives);
                resources = resources.Concat(alternatives).ToList();
            }
            resources = resources.Where(p => !string.IsNullOrEmpty(p)).Distinct().ToList();
            resourceAndItsLinkedTools = GetAllLinkedTools(resources);

            bool hasFrozenPart = mor.U_Freeze == YesNoType.Yes
                || mor.RoutingOperationResources.Any(r => (r as ChildBeans).IsRowFilled() && r.U_Freeze == YesNoType.Yes);

            LoadSchedulersForAllPotentialResources(
                resources.Concat(resourceAndItsLinkedTools.SelectMany(a => a.Value.Select(b => b.Resource))).Distinct().ToList(),
                date < now ? date : now,
                hasFrozenPart ? new[] { mor } : new IManufacturingOrder[0]);

            ScheduleConcreteMor(mor, date, method);

            if (method == PF_MORSchedulingMthd.Backward && mor.U_Freeze != YesNoType.Yes
                && GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime) < GetDateTime(now, now))
            {
                RemoveIntervals(saving_Reference);
                mor.U_RecommendationStartDate = now;
                mor.U_RecommendationStartTime = now;
                ScheduleConcreteMor(mor, now, PF_MORSchedulingMthd.Forward);
            }
        }

        /// <summary>
        /// Places one order: forward from date (its planned start becomes date) or backward so
        /// that it ends at date. Its bookings are made under a reference of their own, which
        /// becomes saving_Reference and is recorded in SavedReferences, so a failed run can take
        /// them back.
        /// </summary>
        private void ScheduleConcreteMor(IManufacturingOrder mor, DateTime date, PF_MORSchedulingMthd method)
        {
            if (!date.IsValidDate() || date.Year < 1900)
                date = mor.U_PlannedStartDate.IsValidDate()
                    ? GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime)
                    : ConnectionHolder.GetCompanyDateTime(Token);

            saving_Reference = string.Format("MOR:{0}:{1}", mor.DocEntry, Guid.NewGuid().ToString("N"));

            EnsureSchedulers(mor, date);

            if (method == PF_MORSchedulingMthd.Forward)
            {
                mor.U_PlannedStartDate = date;
                mor.U_PlannedStartTime = date;
                bool optimizeFreeze = Inputparameters != null && schedulingWithParametersGuard && Inputparameters.OptimizeLocked;
                ForwardCalculations(mor, new SchedulingContainer(true), true, false, optimizeFreeze);
            }
            else
            {
                BackwardCalculations(mor, date);
            }
        }

        /// <summary>
        /// Plans the operations of the order forward from its planned start, in the order the
        /// scheduling engine's path gives (every operation after its predecessors), and then sets
        /// the order's planned dates from its operations (ManufacturingOrder.UpdateSchedulingInfo).
        /// An operation starts when its predecessors end: the first one to end for a first-finish
        /// relation, the last one otherwise. An operation overlaying another starts as soon as the
        /// overlaid one has made the overlay quantity.
        /// </summary>
        /// <param name="saveResult">The resource intervals are booked on the calendars under
        /// saving_Reference.</param>
        /// <param name="ignoreCalendar">Overlay flows count every day as working time.</param>
        /// <param name="optimizeFreeze">A frozen order keeps its dates and is not recalculated.</param>
        public void ForwardCalculations(IManufacturingOrder mor, SchedulingContainer schedulingContainer, bool saveResult, bool ignoreCalendar, bool optimizeFreeze)
        {
            if (optimizeFreeze && mor.U_Freeze == YesNoType.Yes)
                return;

            DateTime morStart = GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime);
            if (!mor.U_PlannedStartDate.IsValidDate())
            {
                morStart = ConnectionHolder.GetCompanyDateTime(Token);
                mor.U_PlannedStartDate = morStart;
                mor.U_PlannedStartTime = morStart;
            }

            if (resourceAndItsLinkedTools == null)
                resourceAndItsLinkedTools = new Dictionary<string, List<ResourceAlternative>>();

            EnsureSchedulers(mor, morStart);

            var operations = GetOperationsInCalculationOrder(mor, schedulingContainer ?? new SchedulingContainer(true));
            var calculated = new List<ManufacturingOrderRoutingOperations>();

            var previousMor = currentlyCalculatedMor;
            currentlyCalculatedMor = mor;
            try
            {
                foreach (var op in operations)
                {
                    if (op.AllAlternatives == null)
                        op.AllAlternatives = new List<ResourceAlternative>();

                    DateTime minStart = GetOperationMinimalStart(op, calculated, morStart, ignoreCalendar);

                    var operation = op;
                    OperationForwardCalulation(ref operation, minStart, saveResult);
                    calculated.Add(operation);
                }
            }
            finally
            {
                currentlyCalculatedMor = previousMor;
            }

            var manufacturingOrder = mor as ManufacturingOrder;
            if (manufacturingOrder != null)
            {
                if (!mor.U_RecommendationEndDate.IsValidDate())
                {
                    mor.U_RecommendationEndDate = morStart;
                    mor.U_RecommendationEndTime = morStart;
                }
                manufacturingOrder.UpdateSchedulingInfo();
            }
        }

        /// <summary>
        /// The filled operations of the order, each after its predecessors, as
        /// PathRetriver.GetForwardCalculationPathExternal orders them. Operations the path leaves
        /// out (operations only on a cycle) follow in sequence order.
        /// </summary>
        private List<ManufacturingOrderRoutingOperations> GetOperationsInCalculationOrder(IManufacturingOrder mor, SchedulingContainer container)
        {
            var filled = mor.RoutingOperations
                .Where(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled())
                .Select(p => p as ManufacturingOrderRoutingOperations)
                .ToList();

            var result = new List<ManufacturingOrderRoutingOperations>();
            var task = mor as IManufacturingOrderTask;
            if (task != null && filled.Any())
            {
                var path = new PathRetriver().GetForwardCalculationPathExternal(task, container, false);
                foreach (var item in path)
                {
                    var op = item as ManufacturingOrderRoutingOperations;
                    if (op != null && filled.Contains(op) && !result.Contains(op))
                        result.Add(op);
                }
            }

            result.AddRange(filled.Where(p => !result.Contains(p)).OrderBy(p => p.U_OprSequence));
            return result;
        }

        /// <summary>
        /// The earliest moment an operation may start, from the order's start and the ends of its
        /// already planned predecessors.
        /// </summary>
        private DateTime GetOperationMinimalStart(ManufacturingOrderRoutingOperations op, List<ManufacturingOrderRoutingOperations> calculated, DateTime morStart, bool ignoreCalendar)
        {
            DateTime minStart = morStart;

            if (op.HasOverlayedOperation && op.U_OprOverlayQty > 0)
            {
                var overlayed = op.OverlayedOperation;
                if (overlayed != null && calculated.Contains(overlayed))
                {
                    DateTime overlayedEnd = GetOperationEnd(overlayed);
                    DateTime overlayStart = overlayedEnd - GetOverlayedStartTimeSpan(overlayed, op.U_OprOverlayQty, ignoreCalendar);
                    // Never before the overlaid operation itself starts.
                    DateTime overlayedStart = GetOperationStart(overlayed);
                    if (overlayStart < overlayedStart)
                        overlayStart = overlayedStart;
                    return overlayStart > minStart ? overlayStart : minStart;
                }
            }

            var predacessors = (op as IOperationTask).Predacessors?
                .OfType<ManufacturingOrderRoutingOperations>()
                .Where(p => calculated.Contains(p))
                .ToList() ?? new List<ManufacturingOrderRoutingOperations>();

            if (predacessors.Any())
            {
                DateTime predacessorsEnd = op.RelationType == RelationType.FirstFinish
                    ? predacessors.Min(p => GetOperationEnd(p))
                    : predacessors.Max(p => GetOperationEnd(p));
                if (predacessorsEnd > minStart)
                    minStart = predacessorsEnd;
            }

            return minStart;
        }

        /// <summary>Date of U_OperStartDate with the time of day (seconds included) of U_OperStartTime.</summary>
        private static DateTime GetOperationStart(ManufacturingOrderRoutingOperations op)
        {
            return op.U_OperStartDate.Date + op.U_OperStartTime.TimeOfDay;
        }

        /// <summary>Date of U_OperEndDate with the time of day (seconds included) of U_OperEndTime.</summary>
        private static DateTime GetOperationEnd(ManufacturingOrderRoutingOperations op)
        {
            return op.U_OperEndDate.Date + op.U_OperEndTime.TimeOfDay;
        }

        /// <summary>
        /// Plans the order so that it ends at requiredEnd or as close before it as the calendars
        /// allow. The order is first planned forward from requiredEnd to learn its length and
        /// moved earlier until it is no longer late; from there Evaluate and MoveAndCalculate move
        /// its start later in halving steps (computedValues keeps every try: start, end, time left
        /// before requiredEnd, working time left on the last resource, step that led there). Each
        /// try books under saving_Reference, so the previous try's bookings are taken back first.
        /// </summary>
        private void BackwardCalculations(IManufacturingOrder mor, DateTime requiredEnd)
        {
            bool hasOperations = mor.RoutingOperations.Any(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled());
            mor.U_RecommendationEndDate = requiredEnd;
            mor.U_RecommendationEndTime = requiredEnd;
            if (!hasOperations)
            {
                mor.U_PlannedStartDate = requiredEnd;
                mor.U_PlannedStartTime = requiredEnd;
                mor.U_PlannedEndDate = requiredEnd;
                mor.U_PlannedEndTime = requiredEnd;
                (mor as ManufacturingOrder)?.UpdateSchedulingInfo();
                return;
            }

            computedValues = new List<Tuple<DateTime, DateTime, TimeSpan, TimeSpan, TimeSpan>>();
            DateTime target = GetDateTime(requiredEnd, requiredEnd);

            // First pass from the required end gives the order's length.
            RemoveIntervals(saving_Reference);
            mor.U_PlannedStartDate = target;
            mor.U_PlannedStartTime = target;
            ForwardCalculations(mor, new SchedulingContainer(true), true, false, false);
            DateTime end = GetDateTime(mor.U_PlannedEndDate, mor.U_PlannedEndTime);
            TimeSpan step = target - end;

            // Moves earlier until the order ends in time. MoveAndCalculate snaps the start to the
            // next working time, so a step that lands in non-working time can leave the start
            // where it was; the step is then doubled.
            const int maxTries = 60;
            int tries = 0;
            DateTime previousStart = GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime);
            do
            {
                if (step >= TimeSpan.Zero)
                    step = TimeSpan.FromMinutes(-1);
                RemoveIntervals(saving_Reference);
                end = MoveAndCalculate(mor, step);
                DateTime newStart = GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime);
                step = newStart < previousStart ? target - end : TimeSpan.FromTicks(step.Ticks * 2);
                previousStart = newStart;
                tries++;
            }
            while (end > target && tries < maxTries);

            if (end > target)
                return; // No start found that ends in time; the last (late) plan is kept.

            AddComputedValue(mor, target, end, TimeSpan.Zero);

            // Moves later in halving steps while working time is left before the required end.
            for (tries = 0; tries < maxTries; tries++)
            {
                TimeSpan move = Evaluate(mor, target);
                if (move == TimeSpan.Zero)
                    return;

                RemoveIntervals(saving_Reference);
                end = MoveAndCalculate(mor, move);
                AddComputedValue(mor, target, end, move < TimeSpan.Zero ? -move : move);
            }

            // Out of tries: back to the latest start that ended in time.
            var best = computedValues.Where(p => p.Item3 >= TimeSpan.Zero).OrderByDescending(p => p.Item1).First();
            if (best != computedValues.Last())
            {
                RemoveIntervals(saving_Reference);
                mor.U_PlannedStartDate = best.Item1;
                mor.U_PlannedStartTime = best.Item1;
                ForwardCalculations(mor, new SchedulingContainer(true), true, false, false);
            }
        }

        /// <summary>
        /// Records one try for Evaluate: Item3 is the time left before the target (negative when
        /// late), Item4 the working time left on the last resource before the target, or the
        /// working overrun as a negative span when late, and Item5 the step that led to the try.
        /// </summary>
        private void AddComputedValue(IManufacturingOrder mor, DateTime target, DateTime end, TimeSpan step)
        {
            DateTime start = GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime);
            TimeSpan beginDiff = target - end;
            TimeSpan endDiff;
            if (beginDiff >= TimeSpan.Zero)
            {
                endDiff = GetLastResourceEffort(mor, target);
            }
            else
            {
                endDiff = -GetLastResourceOverrun(mor, target);
                // Keeps the late try apart from the "same difference" case of Evaluate.
                if (endDiff == beginDiff)
                    endDiff = endDiff - TimeSpan.FromSeconds(1);
            }

            computedValues.Add(Tuple.Create(start, end, beginDiff, endDiff, step));
        }

        /// <summary>Working time on the last resource between the target and the order's end.</summary>
        private TimeSpan GetLastResourceOverrun(IManufacturingOrder mor, DateTime target)
        {
            var r = mor.RoutingOperationResources.Where(k => ((ManufacturingOrderRoutingOperationResources)k).IsRowFilled())
                .OrderByDescending(p => GetDateTime(p.U_StockEndDate, p.U_StockEndTime)).FirstOrDefault();
            if (r == null || !Schedulers.ContainsKey(r.U_RscCode))
                return TimeSpan.Zero;
            return Schedulers[r.U_RscCode].GetAvailbleEffort(target, GetDateTime(r.U_StockEndDate, r.U_StockEndTime));
        }

        /// <summary>
        /// Places orders backward level by level, from the final orders (level 1) to their
        /// components: an order ends when the first of its placed successors starts, a final order
        /// at its planned end (its required date when none is set). Frozen orders keep their
        /// dates. Returns false as soon as an order would have to start before the company's
        /// current time; the caller then takes the bookings back and plans forward.
        /// </summary>
        /// <param name="optimizeFreeze">Kept for the callers; frozen orders always keep their dates.</param>
        /// <param name="ignoreReady">An order is placed even when not all of its successors are
        /// placed yet (used for the trees in front of frozen orders).</param>
        private bool PrepareAndOrganizeMorsForSchedulingBackward(List<IManufacturingOrder> morList, bool optimizeFreeze = false, bool ignoreReady = false)
        {
            if (morList == null || morList.Count == 0)
                return true;

            DateTime now = ConnectionHolder.GetCompanyDateTime(Token);
            var placed = new List<IManufacturingOrder>();
            int minLevel = morList.Min(p => (p as IManufacturingOrderTask).Level);
            int maxLevel = morList.Max(p => (p as IManufacturingOrderTask).Level);

            for (int pass = 0; pass <= morList.Count && placed.Count < morList.Count; pass++)
            {
                for (int level = minLevel; level <= maxLevel; level++)
                {
                    foreach (var mor in morList.Where(p => (p as IManufacturingOrderTask).Level == level).ToList())
                    {
                        if (placed.Contains(mor))
                            continue;

                        var successors = ((mor as IManufacturingOrderTask).Sucessors ?? new List<IManufacturingOrderTask>())
                            .OfType<IManufacturingOrder>().ToList();

                        if (!ignoreReady && successors.Any(s => morList.Contains(s) && !placed.Contains(s) && s.U_Freeze != YesNoType.Yes))
                            continue;

                        if (mor.U_Freeze == YesNoType.Yes)
                        {
                            placed.Add(mor);
                            continue;
                        }

                        var knownSuccessors = successors.Where(s => placed.Contains(s) || s.U_Freeze == YesNoType.Yes).ToList();
                        DateTime end;
                        if (knownSuccessors.Any())
                            end = knownSuccessors.Min(s => GetDateTime(s.U_PlannedStartDate, s.U_PlannedStartTime));
                        else if (mor.U_PlannedEndDate.IsValidDate())
                            end = GetDateTime(mor.U_PlannedEndDate, mor.U_PlannedEndTime);
                        else if (mor.U_RequiredDate.IsValidDate())
                            end = GetDateTime(mor.U_RequiredDate, mor.U_RequiredTime);
                        else
                            end = now;

                        mor.U_RecommendationEndDate = end;
                        mor.U_RecommendationEndTime = end;
                        ScheduleConcreteMor(mor, end, PF_MORSchedulingMthd.Backward);
                        placed.Add(mor);

                        if (GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime) < GetDateTime(now, now))
                            return false;
                    }
                }
            }

            return placed.Count == morList.Count;
        }

        /// <summary>
        /// Loads a calendar with the stored bookings for every resource code, from fromDate on,
        /// leaving out the orders of the run (ExcludedMORsDocEntry). The frozen parts of the given
        /// orders are not rescheduled, so their current times are booked on the calendars: every
        /// filled active line of a frozen order, and the frozen lines of the others.
        /// </summary>
        private void LoadSchedulersForAllPotentialResources(List<string> resourceCodes, DateTime fromDate, IManufacturingOrder[] frozenMors)
        {
            Schedulers = new Dictionary<string, Schedule>();
            MultiSchedulers = new Dictionary<string, MultiResourceScheduler>();

            foreach (var code in resourceCodes.Where(p => !string.IsNullOrEmpty(p)).Distinct())
                Schedulers.Add(code, new Schedule(Token, code, ExcludedMORsDocEntry, fromDate));

            if (frozenMors == null)
                return;

            foreach (var mor in frozenMors)
            {
                string reference = string.Format("FROZEN:{0}:{1}", mor.DocEntry, Guid.NewGuid().ToString("N"));
                foreach (var line in mor.RoutingOperationResources.Where(r => (r as ChildBeans).IsRowFilled() && r.U_Active == YesNoType.Yes).ToList())
                {
                    if (mor.U_Freeze != YesNoType.Yes && line.U_Freeze != YesNoType.Yes)
                        continue;
                    if (!Schedulers.ContainsKey(line.U_RscCode))
                        continue;

                    DateTime from = GetDateTime(line.U_SetupStartDate, line.U_SetupStartTime);
                    DateTime to = GetDateTime(line.U_RunEndDate, line.U_RunEndTime);
                    if (!line.U_SetupStartDate.IsValidDate() || !line.U_RunEndDate.IsValidDate() || to <= from)
                        continue;

                    Schedulers[line.U_RscCode].AddInterval(new TimeInterval(from, to, mor.DocNum.ToString(), reference));
                }
            }
        }

        /// <summary>
        /// Adds a calendar for every resource of the order that has none yet.
        /// </summary>
        private void EnsureSchedulers(IManufacturingOrder mor, DateTime fromDate)
        {
            foreach (var code in GetUsableResources(mor).Where(p => !Schedulers.ContainsKey(p)).ToList())
                Schedulers.Add(code, new Schedule(Token, code, ExcludedMORsDocEntry, fromDate));
        }

        private void EnsureSchedulers(IEnumerable<string> codes, DateTime fromDate)
        {
            foreach (var code in codes.Where(p => !string.IsNullOrEmpty(p) && !Schedulers.ContainsKey(p)).Distinct().ToList())
                Schedulers.Add(code, new Schedule(Token, code, ExcludedMORsDocEntry, fromDate));
        }

        /// <summary>
        /// A calendar on which a slot is free only when it is free for every given resource (a
        /// machine with its tools). The calendar part is built once per set of codes; the bookings
        /// are taken from the single calendars on every call, so bookings made since are seen.
        /// </summary>
        private Schedule GetMutliResourceScheduler(List<string> resourceCodes)
        {
            var codes = resourceCodes.Where(p => !string.IsNullOrEmpty(p)).Distinct().OrderBy(p => p).ToList();
            EnsureSchedulers(codes, ConnectionHolder.GetCompanyDateTime(Token));

            string key = string.Join("\u0001", codes);
            MultiResourceScheduler scheduler;
            if (!MultiSchedulers.TryGetValue(key, out scheduler))
            {
                scheduler = new MultiResourceScheduler(Token, codes);
                MultiSchedulers.Add(key, scheduler);
            }

            scheduler.LoadAvalibility(codes.Select(p => Schedulers[p]).ToList());
            return scheduler;
        }

        /// <summary>
        /// Merges the flow points of several resources into one flow: points at the same moment
        /// are added together, and SumQuantity becomes the running total over all resources.
        /// </summary>
        private List<ResourceFlow.FlowData> MergeFlatList(List<ResourceFlow.FlowData> flow)
        {
            var result = new List<ResourceFlow.FlowData>();
            double sum = 0;
            foreach (var group in flow.GroupBy(p => p.Date).OrderBy(p => p.Key))
            {
                double quantity = group.Sum(p => p.Quantity);
                sum += quantity;
                result.Add(new ResourceFlow.FlowData { Date = group.Key, Quantity = quantity, SumQuantity = sum });
            }

            return result;
        }

        /// <summary>
        /// Rounds both ends of a found slot to the nearest whole second. No slot (the calendar has
        /// no working time left) is an error.
        /// </summary>
        private void RoundTimeInterval(ref TimeInterval interval)
        {
            if (interval == null)
                throw new UDOException("No free working time was found in the resource calendar.", "Scheduling");

            interval.SetDates(RoundToSecond(interval.FromDate), RoundToSecond(interval.ToDate));
        }

        private void RoundDateTimeToSecond(ref DateTime? dateTime)
        {
            if (dateTime.HasValue)
                dateTime = RoundToSecond(dateTime.Value);
        }

        private static DateTime RoundToSecond(DateTime dateTime)
        {
            long ticks = dateTime.Ticks;
            long remainder = ticks % TimeSpan.TicksPerSecond;
            if (remainder == 0)
                return dateTime;
            ticks -= remainder;
            if (remainder >= TimeSpan.TicksPerSecond / 2 && ticks + TimeSpan.TicksPerSecond <= DateTime.MaxValue.Ticks)
                ticks += TimeSpan.TicksPerSecond;
            return new DateTime(ticks, dateTime.Kind);
        }

        /// <summary>
        /// The earlier of two start times that are set, or DateTime.MinValue when neither is.
        /// </summary>
        private static DateTime NormalizeDate(DateTime operationMinStart, DateTime toolsMinStart)
        {
            bool first = operationMinStart.IsValidDate();
            bool second = toolsMinStart.IsValidDate();
            if (first && second)
                return operationMinStart < toolsMinStart ? operationMinStart : toolsMinStart;
            if (first)
                return operationMinStart;
            if (second)
                return toolsMinStart;
            return DateTime.MinValue;
        }

        /// <summary>
        /// One status for a machine and its tools: closed or historical only when all of them
        /// are; otherwise the furthest status among the others, in the order working, partly
        /// booked, frozen, assigned, opened.
        /// </summary>
        private static TaskStatus NormalizeStatusesForGroup(List<TaskStatus> statuses)
        {
            if (statuses == null || statuses.Count == 0)
                return TaskStatus.Opened;

            var open = statuses.Where(p => p != TaskStatus.Closed && p != TaskStatus.Historical).ToList();
            if (!open.Any())
                return statuses.Contains(TaskStatus.Closed) ? TaskStatus.Closed : TaskStatus.Historical;

            foreach (var status in new[] { TaskStatus.Working, TaskStatus.PartialyBooked, TaskStatus.Freezed, TaskStatus.Assigned })
            {
                if (open.Contains(status))
                    return status;
            }

            return TaskStatus.Opened;
        }

        /// <summary>
        /// Whether shop floor data collection already works on the operation: a task of one of
        /// its resource lines is working or partly booked. Unsaved orders have no tasks.
        /// </summary>
        private bool IsPDCOpenedTaskExist(int docEntry, string oprCode, int oprSequence)
        {
            if (docEntry <= 0 || currentlyCalculatedMor == null)
                return false;

            List<TaskStatusHelper> statuses;
            if (!taskStatusesByDocEntry.TryGetValue(docEntry, out statuses))
            {
                statuses = TaskStatusHelper.GetTaskStatusForMors(Token, new[] { docEntry });
                taskStatusesByDocEntry.Add(docEntry, statuses);
            }

            if (!statuses.Any())
                return false;

            var rtgOprCodes = currentlyCalculatedMor.RoutingOperations
                .Where(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled() && p.U_OprCode == oprCode && p.U_OprSequence == oprSequence)
                .Select(p => p.U_RtgOprCode)
                .ToList();
            var lines = currentlyCalculatedMor.RoutingOperationResources
                .Where(p => (p as ChildBeans).IsRowFilled() && p.U_OprCode == oprCode && rtgOprCodes.Contains(p.U_RtgOprCode))
                .Select(p => p.U_LineNum)
                .ToList();

            return statuses.Any(s => s.DocEntry == docEntry && lines.Contains(s.LineNum)
                && (s.TaskStatus == (int)TaskStatus.Working || s.TaskStatus == (int)TaskStatus.PartialyBooked));
        }
    }
}
