/*
 * Computes time totals for a manufacturing order's resource alternatives, and supports a search
 * that shifts the order's planned start so that its forward-scheduled result moves toward a
 * target. ForecastAlternative turns stock, setup, queue and run times into TimeSpans from each
 * rate type and the quantity. Evaluate reads the last tuple in computedValues to choose the next
 * shift, and MoveAndCalculate applies it by moving the start to the earliest next working time
 * among the first operation's resources, then rerunning ForwardCalculations. The Schedulers
 * dictionary, keyed by resource code, is shared by all these methods and must be filled by one of
 * the Load methods before any lookup.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.Scheduling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core.Translations;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Enumerators;
namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        /// <summary>
        /// Writes all five totals onto the alternative, so callers read results from the object
        /// rather than from a return value.
        /// </summary>
        private void ForecastAlternative(ResourceAlternative alternative, double qty)
        {
            // A zero quantity returns early, so even fixed stock, setup and queue times give zero
            // totals.
            if (qty == 0)
            {
                alternative.StockTotal = TimeSpan.Zero;
                alternative.SetupTotal = TimeSpan.Zero;
                alternative.QueueTotal = TimeSpan.Zero;
                alternative.RunTotal = TimeSpan.Zero;
                alternative.SetupAndRunTotal = TimeSpan.Zero;
                return;
            }

            // Stock, setup and queue are never scaled by quantity; any rate type other than the
            // three fixed ones falls to default and is read as plain seconds.
            switch (alternative.StockRate)
            {
                case RateType.FixedSeconds:
                    alternative.StockTotal = TimeSpan.FromSeconds(alternative.StockTime);
                    break;
                case RateType.FixedMinutes:
                    // Example: StockTime 2 with FixedMinutes gives 120 seconds.
                    alternative.StockTotal = TimeSpan.FromSeconds(alternative.StockTime * 60);
                    break;
                case RateType.FixedHours:
                    alternative.StockTotal = TimeSpan.FromSeconds(alternative.StockTime * 3600);
                    break;
                default:
                    alternative.StockTotal = TimeSpan.FromSeconds(alternative.StockTime);
                    break;
            }

            switch (alternative.SetupRate)
            {
                case RateType.FixedSeconds:
                    alternative.SetupTotal = TimeSpan.FromSeconds(alternative.SetupTime);
                    break;
                case RateType.FixedMinutes:
                    alternative.SetupTotal = TimeSpan.FromSeconds(alternative.SetupTime * 60);
                    break;
                case RateType.FixedHours:
                    alternative.SetupTotal = TimeSpan.FromSeconds(alternative.SetupTime * 3600);
                    break;
                default:
                    alternative.SetupTotal = TimeSpan.FromSeconds(alternative.SetupTime);
                    break;
            }

            switch (alternative.QueueRate)
            {
                case RateType.FixedSeconds:
                    alternative.QueueTotal = TimeSpan.FromSeconds(alternative.QueueTime);
                    break;
                case RateType.FixedMinutes:
                    alternative.QueueTotal = TimeSpan.FromSeconds(alternative.QueueTime * 60);
                    break;
                case RateType.FixedHours:
                    alternative.QueueTotal = TimeSpan.FromSeconds(alternative.QueueTime * 3600);
                    break;
                default:
                    alternative.QueueTotal = TimeSpan.FromSeconds(alternative.QueueTime);
                    break;
            }
            // With cycles, the quantity is split across NrOfResources and rounded up to whole
            // cycles of CycleCap pieces, each costing RunTime. Example: qty 25, 2 resources,
            // CycleCap 5 gives 12.5 / 5 = 2.5, rounded up to 3 cycles; RunTime 10 in FixedMinutes
            // then gives 1800 seconds.
            if (alternative.HasCycles == YesNoType.Yes)
            {
                if (alternative.CycleCap == 0) throw new CycleCapacityIsZeroException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CycleCapacityIsZeroException2", alternative.Resource));
                double count = Math.Ceiling((qty / alternative.NrOfResources) / alternative.CycleCap);
                switch (alternative.RunRate)
                {
                    case RateType.FixedSeconds:
                        alternative.RunTotal = TimeSpan.FromSeconds(count * alternative.RunTime);
                        break;
                    case RateType.FixedMinutes:
                        alternative.RunTotal = TimeSpan.FromSeconds(count * alternative.RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        alternative.RunTotal = TimeSpan.FromSeconds(count * alternative.RunTime * 3600);
                        break;
                    default:
                        // With cycles, only the three fixed run rates are accepted; any other rate
                        // type throws.
                        throw new Capacity_Run_Time_Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Capacity_Run_Time_Exception2", alternative.Resource));
                }
            }
            else
            {
                // Without cycles, fixed rates ignore quantity, per-piece rates multiply by the
                // quantity per resource, and pieces-per rates divide it by RunTime. Example:
                // PiecesPerMinute with RunTime 4, qty 100 and 5 resources gives 100 / 5 / 4 * 60 =
                // 300 seconds.
                switch (alternative.RunRate)
                {
                    case RateType.FixedSeconds:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime);
                        break;
                    case RateType.FixedMinutes:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime * 3600);
                        break;
                    case RateType.SecondsPerPiece:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime * qty / alternative.NrOfResources);
                        break;
                    case RateType.MinutesPerPiece:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime * qty * 60 / alternative.NrOfResources);
                        break;
                    case RateType.HoursPerPiece:
                        alternative.RunTotal = TimeSpan.FromSeconds(alternative.RunTime * qty * 3600 / alternative.NrOfResources);
                        break;
                    case RateType.PiecesPerSecond:
                        // A zero pieces-per rate yields zero run time instead of dividing by zero.
                        if (alternative.RunTime == 0) alternative.RunTotal = TimeSpan.Zero;
                        else
                            alternative.RunTotal = TimeSpan.FromSeconds(qty / alternative.NrOfResources / alternative.RunTime);
                        break;
                    case RateType.PiecesPerMinute:
                        if (alternative.RunTime == 0) alternative.RunTotal = TimeSpan.Zero;
                        else
                            alternative.RunTotal = TimeSpan.FromSeconds(qty / alternative.NrOfResources / alternative.RunTime * 60);
                        break;
                    case RateType.PiecesPerHour:
                        if (alternative.RunTime == 0) alternative.RunTotal = TimeSpan.Zero;
                        else
                            alternative.RunTotal = TimeSpan.FromSeconds(qty / alternative.NrOfResources / alternative.RunTime * 3600);
                        break;
                }
            }
            // The combined total covers setup and run only; stock and queue are left out.
            alternative.SetupAndRunTotal = alternative.SetupTotal + alternative.RunTotal;
        }
        /// <summary>
        /// Needs at least one entry in computedValues, since Last throws on an empty sequence. A
        /// non-negative Item3 with a zero Item4 returns zero; equal Item3 and Item4 return Item4.
        /// Otherwise the shift is halved: half of Item3 when Item3 is positive, or a restart from
        /// an earlier start when it is negative.
        /// </summary>
        private TimeSpan Evaluate(IManufacturingOrder mor, DateTime PlanedEndDate)
        {
            Tuple<DateTime, DateTime, TimeSpan, TimeSpan, TimeSpan> lastParameters = computedValues.Last();
            DateTime beginStartTime = lastParameters.Item1;
            DateTime beginEndTime = lastParameters.Item2;
            TimeSpan beginDiff = lastParameters.Item3;
            TimeSpan endDiff = lastParameters.Item4;
            TimeSpan minDiff = lastParameters.Item5;
            if (beginDiff >= TimeSpan.Zero && endDiff == TimeSpan.Zero)
                return TimeSpan.Zero;
            if (beginDiff == endDiff) return endDiff;
            else if (beginDiff < TimeSpan.Zero)
            {
                // Restores the start to the latest entry, by Item1, whose Item3 was non-negative;
                // First throws when no such entry exists.
                Tuple<DateTime, DateTime, TimeSpan, TimeSpan, TimeSpan> x = computedValues.Where(p => p.Item3 >= TimeSpan.Zero).OrderByDescending(k => k.Item1).First();
                mor.U_PlannedStartDate = x.Item1;
                mor.U_PlannedStartTime = x.Item1;
                // Takes the smallest Item5 among entries that share the last Item3, halves its
                // minutes and floors the result. Example: 7 minutes gives 3.
                TimeSpan res = TimeSpan.FromMinutes(Math.Floor(computedValues.Where(p => p.Item3 == lastParameters.Item3).OrderBy(k => k.Item5).First().Item5.TotalMinutes / 2));
                // When the halved step reaches zero, intervals booked under saving_Reference are
                // cleared and the order is forward-scheduled again from the restored start.
                if (res == TimeSpan.Zero)
                {
                    RemoveIntervals(saving_Reference);
                    ForwardCalculations(mor, new SchedulingContainer(true), true, false, false);
                }
                return res;
            }
            else
                return TimeSpan.FromMinutes(beginDiff.TotalMinutes / 2);
        }
        /// <summary>
        /// Positive shifts under one minute are raised to one minute, because GetDateTime works at
        /// minute resolution and drops seconds. Negative shifts are not adjusted.
        /// </summary>
        private DateTime MoveAndCalculate(IManufacturingOrder mor, TimeSpan diference)
        {

            if (diference < TimeSpan.FromMinutes(1) && diference > TimeSpan.Zero)
                diference = TimeSpan.FromMinutes(1);
            DateTime newTime = GetDateTime(mor.U_PlannedStartDate, mor.U_PlannedStartTime) + diference;
            List<DateTime> tmpValues = new List<DateTime>();
            // Uses the first filled operation by U_OprSequence; First throws if no row is filled,
            // and the indexer throws for a resource code not loaded into Schedulers.
            foreach (var item in ((ManufacturingOrderRoutingOperations)mor.RoutingOperations.OrderBy(k => k.U_OprSequence).Where(p => ((ManufacturingOrderRoutingOperations)p).IsRowFilled()).First()).ChildResources)
                tmpValues.Add(Schedulers[item.U_RscCode].GetNextWorkingTime(newTime));

            // If the first operation has no child resources, the order's start is left as it was
            // and the shift is not applied.
            if (tmpValues.Count != 0)
            {
                newTime = tmpValues.Min();
                mor.U_PlannedStartDate = newTime;
                mor.U_PlannedStartTime = newTime;
            }

            ForwardCalculations(mor, new SchedulingContainer(true), true, false, false);
            // The returned end is combined from the stored end date and time, truncated to the
            // minute.
            return GetDateTime(mor.U_PlannedEndDate, mor.U_PlannedEndTime);
        }
        /// <summary>
        /// Clears intervals carrying the given reference from every loaded schedule.
        /// </summary>
        private void RemoveIntervals(string reference)
        {
            foreach (var item in Schedulers)
            {
                item.Value.RemoveIngervalsReferences(reference);
            }
        }
        /// <summary>
        /// Subtracts each first-operation resource's queue total from the date before asking for
        /// its next working time, and returns the earliest result. With no filled rows the date is
        /// returned unchanged; a first row with no child resources makes Min throw on the empty
        /// list.
        /// </summary>
        private DateTime GetFirstWorkingTime(IManufacturingOrder mor, DateTime date)
        {
            ManufacturingOrderRoutingOperations firstRow = (ManufacturingOrderRoutingOperations)mor.RoutingOperations.Where(p =>
            ((ManufacturingOrderRoutingOperations)p).IsRowFilled()).OrderBy(k => k.U_OprSequence).FirstOrDefault();

            if (firstRow == null)
                return date;
            List<DateTime> tmpValues = new List<DateTime>();
            foreach (var item in firstRow.ChildResources)
                tmpValues.Add(Schedulers[item.U_RscCode].GetNextWorkingTime(date - item.U_QueueTotal));
            return tmpValues.Min();
        }
        /// <summary>
        /// Takes the day from the first value and the hour and minute from the second, dropping
        /// seconds; a time of 14:37:50 becomes 14:37:00.
        /// </summary>
        private DateTime GetDateTime(DateTime dateTime, DateTime dateTime_2)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime_2.Hour, dateTime_2.Minute, 0);
        }
        /// <summary>
        /// Replaces the whole dictionary. Because Where is evaluated lazily while the loop adds
        /// entries, a code repeated in the list is skipped after its first insert. Each schedule is
        /// seeded from the order's planned start, or from the company date when the start is
        /// MinValue or MaxValue.
        /// </summary>
        private void LoadUsableResources(IManufacturingOrder mor, List<String> listOfResource)
        {
            Schedulers = new Dictionary<string, Schedule>();
            foreach (var res in listOfResource.Where(p => !Schedulers.Keys.Contains(p)))
                Schedulers.Add(res, new Schedule(((UDOBean)mor).Token, res, ExcludedMORsDocEntry, (mor.U_PlannedStartDate == DateTime.MinValue || mor.U_PlannedStartDate == DateTime.MaxValue) ? ConnectionHolder.GetCompanyDate(Token) : mor.U_PlannedStartDate));
        }

        /// <summary>
        /// Keeps the existing dictionary and adds only missing resources, so Schedulers must
        /// already be non-null.
        /// </summary>
        private void LoadUsableResourcesForReschedule(IManufacturingOrder mor)
        {
            foreach (var res in GetUsableResources(mor).Where(p => !Schedulers.Keys.Contains(p)))
                Schedulers.Add(res, new Schedule(res));
        }
        /// <summary>
        /// Returns each non-empty resource code once.
        /// </summary>
        private List<String> GetUsableResources(IManufacturingOrder mor)
        {
            return mor.RoutingOperationResources.Where(k => !string.IsNullOrEmpty(k.U_RscCode)).Select(p => p.U_RscCode).Distinct().ToList();
        }
        /// <summary>
        /// Picks the filled resource row with the latest stock end and asks its schedule for the
        /// effort available between that end and finalEndTime. With no filled row it returns zero.
        /// </summary>
        private TimeSpan GetLastResourceEffort(IManufacturingOrder mor, DateTime finalEndTime)
        {
            var r = mor.RoutingOperationResources.Where(k => ((ManufacturingOrderRoutingOperationResources)k).IsRowFilled()).OrderByDescending(p => GetDateTime(p.U_StockEndDate, p.U_StockEndTime)).FirstOrDefault();
            if (r == null)
                return TimeSpan.Zero;
            return Schedulers[r.U_RscCode].GetAvailbleEffort(GetDateTime(r.U_StockEndDate, r.U_StockEndTime), finalEndTime);
        }

    }
}
