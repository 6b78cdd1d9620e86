/*
 * Turns one manufacturing-order routing operation resource into a time series of output
 * quantities. The constructor derives a Frequency and a QtyPerFrequency from the resource's cycle
 * flag, run rate, run time, quantity and resource count. Both GenerateFlow overloads then step
 * that frequency through ordered working intervals, emitting one FlowData point per completed
 * period with its quantity and a rounded running total. Intervals come from the supplied Schedule
 * or, when the calendar is ignored, from splitting the run's start-to-end span by day. The last
 * list produced is kept in GeneratedData, and ResourceEffort separately holds four durations.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling.Helpers
{
    /// <summary>
    /// Groups run, queue, stock and setup durations; the constructor starts each at zero.
    /// </summary>
    internal class ResourceEffort
    {
        public TimeSpan RunTime { get; set; }

        public TimeSpan QueueTime { get; set; }

        public TimeSpan StockTime { get; set; }

        public TimeSpan SetupTime { get; set; }

        public ResourceEffort()
        {
            RunTime = TimeSpan.Zero;
            QueueTime = TimeSpan.Zero;
            StockTime = TimeSpan.Zero;
            SetupTime = TimeSpan.Zero;
        }
    }

    internal class ResourceFlow
    {
        /// <summary>
        /// Holds the list last returned by either GenerateFlow overload; it is null until one of
        /// them runs.
        /// </summary>
        public List<FlowData> GeneratedData { get; set; }

        /// <summary>
        /// rsc must be the concrete ManufacturingOrderRoutingOperationResources type, because the
        /// as cast gives null otherwise and ComputeFlowFrequency then dereferences Resource; this
        /// overload sets a one-minute MinumumFrequency.
        /// </summary>
        public ResourceFlow(IManufacturingOrderRoutingOperationResources rsc)
        {
            Resource = rsc as ManufacturingOrderRoutingOperationResources;
            MinumumFrequency = TimeSpan.FromMinutes(1);
            // Frequency and QtyPerFrequency are computed only in the constructors, so assigning
            // Resource afterwards does not update them.
            ComputeFlowFrequency();
        }

        public ResourceFlow(IManufacturingOrderRoutingOperationResources rsc, TimeSpan minimumFrequency)
        {
            Resource = rsc as ManufacturingOrderRoutingOperationResources;
            MinumumFrequency = minimumFrequency;

            ComputeFlowFrequency();
        }

        public TimeSpan MinumumFrequency { get; private set; }
        public ManufacturingOrderRoutingOperationResources Resource { get; set; }

        /// <summary>
        /// Stays zero when no case in ComputeFlowFrequency matches, for example a cycle resource
        /// with a per-piece rate, and both GenerateFlow overloads then return a single point.
        /// </summary>
        public TimeSpan Frequency { get; private set; }

        public double QtyPerFrequency { get; private set; }

        public List<FlowData> GenerateFlow(Schedule callendar, bool ignoreCalendar = false)
        {
            var decimalDigits = UnitConverter.GetQuantityDecimalPrecision(Resource.Token);
            var result = new List<FlowData>();
            // With no frequency the whole run collapses to one point at the run start carrying
            // QtyPerFrequency.
            if (Frequency == TimeSpan.Zero)
            {
                result.Add(new FlowData
                {
                    Date = GetDateTime(Resource.U_RunStartDate, Resource.U_RunStartTime),
                    Quantity = QtyPerFrequency,
                    SumQuantity = Math.Round(QtyPerFrequency, decimalDigits)
                });

                GeneratedData = result;
                return result;
            }

            ITimeInterval[] intervals = null;

            if (!ignoreCalendar)
            {
                // Sorting by start lets the walk below advance through the intervals in order.
                intervals = callendar
                    .GetIntervalsForSpecificRange(GetDateTime(Resource.U_RunStartDate, Resource.U_RunStartTime), GetDateTime(Resource.U_RunEndDate, Resource.U_RunEndTime)).OrderBy(p => p.FromDate).ToArray();
            }
            else
            {
                var ign_Intervals = new List<ITimeInterval>();
                var startDate = GetDateTime(Resource.U_RunStartDate, Resource.U_RunStartTime);
                var endDate = GetDateTime(Resource.U_RunEndDate, Resource.U_RunEndTime);
                // Equal start and end give a zero-length interval; the walk then finds no room and
                // the fallback after the loop emits one point at that moment.
                if (startDate == endDate)
                {
                    var interval = new TimeInterval(startDate, startDate);
                    ign_Intervals.Add(interval);
                }
                else if (startDate.Date == endDate.Date)
                {
                    var interval = new TimeInterval(startDate, endDate);
                    ign_Intervals.Add(interval);
                }
                else
                {
                    // A run from 22:00 on one day to 02:00 two days later yields 22:00 to
                    // 23:59:59.999, the whole middle day from midnight to 23:59:59.999, and
                    // midnight to 02:00 on the last day.
                    for (var date = startDate.Date; date.Date <= endDate.Date; date = date.AddDays(1))
                    {
                        var eDate = (endDate.Date == date.Date) ? endDate : date.AddDays(1).AddMilliseconds(-1);
                        var interval = new TimeInterval((date == startDate.Date) ? startDate : date, eDate);
                        ign_Intervals.Add(interval);
                    }
                }
                intervals = ign_Intervals.ToArray();
            }

            var curDate = GetDateTime(Resource.U_RunStartDate, Resource.U_RunStartTime);

            // Carries working time already spent toward the next period from earlier intervals; it
            // stays below Frequency because it only grows when a period did not fit.
            var remainingTime = TimeSpan.Zero;
            // MinValue marks that the pointer has not yet been placed on the first interval.
            DateTime pointerTime = DateTime.MinValue;
            int pointerInterval = 0;
            // With no intervals curInterval is null, the loop is skipped and an empty list is
            // returned.
            var curInterval = intervals.Length > 0 ? intervals[pointerInterval] : null;

            while (intervals.Length > 0)
            {
                if (pointerTime == DateTime.MinValue)
                    pointerTime = curInterval.FromDate;

                // With a 10-minute frequency and an interval from 08:00 to 08:25, points fall at
                // 08:10 and 08:20; 08:30 overshoots, so 5 minutes carry over and the next interval
                // starting at 09:00 gives 09:05.
                if ((pointerTime + (Frequency - remainingTime)) <= curInterval.ToDate)
                {
                    var newDate = pointerTime + (Frequency - remainingTime);
                    // SumQuantity adds the unrounded quantities of all earlier points to this one
                    // and rounds to the unit's decimal precision, while Quantity itself stays
                    // unrounded.
                    result.Add(new FlowData
                    {
                        Date = newDate,
                        Quantity = QtyPerFrequency,
                        SumQuantity = Math.Round(result.Sum(p => p.Quantity) + QtyPerFrequency, decimalDigits)
                    });
                    pointerTime = newDate;
                    remainingTime = TimeSpan.Zero;
                }
                else
                {
                    // The unused tail of this interval counts toward the period before moving on;
                    // after the last interval the loop ends and any partial period yields no
                    // point.
                    remainingTime += (curInterval.ToDate - pointerTime);
                    pointerInterval++;
                    if (intervals.Length == pointerInterval)
                        break;
                    curInterval = intervals[pointerInterval];
                    pointerTime = curInterval.FromDate;
                }
            }

            // When no full period fits anywhere, one point at the end of the first interval still
            // delivers QtyPerFrequency, so a non-empty interval list never gives an empty flow.
            if (result.Count == 0 && intervals.Count() > 0)
            {
                result.Add(new FlowData
                {
                    Date = intervals[0].ToDate,
                    Quantity = QtyPerFrequency,
                    SumQuantity = Math.Round(QtyPerFrequency, decimalDigits)
                });
            }

            GeneratedData = result;

            return result;
        }

        /// <summary>
        /// Builds the flow for a given quantity starting at from: the resource's run time for
        /// Quantity is laid onto the calendar through GetFinish, and until.Value throws
        /// InvalidOperationException if that returns null. Quantity only fixes the span length, or
        /// the single point's amount when Frequency is zero; each walked point still carries
        /// QtyPerFrequency.
        /// </summary>
        public List<FlowData> GenerateFlow(Schedule callendar, DateTime from, double Quantity)
        {
            var decimalDigits = UnitConverter.GetQuantityDecimalPrecision(Resource.Token);
            var result = new List<FlowData>();

            if (Frequency == TimeSpan.Zero)
            {
                result.Add(new FlowData
                {
                    Date = from,
                    Quantity = Quantity,
                    SumQuantity = Math.Round(Quantity, decimalDigits)
                });

                GeneratedData = result;
                return result;
            }

            var runTime = Resource.CalculateResourceRunTime(Quantity);
            var until = callendar.GetFinish(from, runTime);

            // The walk below matches the first overload, but over calendar intervals between from
            // and the computed finish.
            var intervals = callendar
                .GetIntervalsForSpecificRange(from, until.Value)
                .OrderBy(p => p.FromDate)
                .ToArray();

            var remainingTime = TimeSpan.Zero;
            DateTime pointerTime = DateTime.MinValue;
            int pointerInterval = 0;
            var curInterval = intervals.Length > 0 ? intervals[pointerInterval] : null;

            while (intervals.Length > 0)
            {
                if (pointerTime == DateTime.MinValue)
                    pointerTime = curInterval.FromDate;

                if ((pointerTime + (Frequency - remainingTime)) <= curInterval.ToDate)
                {
                    var newDate = pointerTime + (Frequency - remainingTime);
                    result.Add(new FlowData
                    {
                        Date = newDate,
                        Quantity = QtyPerFrequency,
                        SumQuantity = Math.Round(result.Sum(p => p.Quantity) + QtyPerFrequency, decimalDigits)
                    });
                    pointerTime = newDate;
                    remainingTime = TimeSpan.Zero;
                }
                else
                {
                    remainingTime += (curInterval.ToDate - pointerTime);
                    pointerInterval++;
                    if (intervals.Length == pointerInterval)
                        break;
                    curInterval = intervals[pointerInterval];
                    pointerTime = curInterval.FromDate;
                }
            }

            if (result.Count == 0 && intervals.Count() > 0)
            {
                result.Add(new FlowData
                {
                    Date = intervals[0].ToDate,
                    Quantity = QtyPerFrequency,
                    SumQuantity = Math.Round(QtyPerFrequency, decimalDigits)
                });
            }

            GeneratedData = result;

            return result;
        }

        /// <summary>
        /// Takes the calendar date from the first argument and the hour and minute from the second,
        /// so a time of 14:37:52 becomes 14:37:00 on that date.
        /// </summary>
        private System.DateTime GetDateTime(System.DateTime dateTime, System.DateTime dateTime_2)
        {
            return new System.DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime_2.Hour, dateTime_2.Minute, 0);
        }

        /// <summary>
        /// One point of a flow: when Quantity becomes available, and SumQuantity, the rounded total
        /// up to and including it.
        /// </summary>
        internal class FlowData
        {
            public DateTime Date { get; set; }
            public double Quantity { get; set; }
            public double SumQuantity { get; set; }

            public override string ToString()
            {
                return string.Format("{0} Qty:{1} Sum:{2}", Date, Quantity, SumQuantity);
            }
        }

        private void ComputeFlowFrequency()
        {
            // Cycle resources with fixed rates use U_RunTime in that unit as the period, each
            // producing U_CycleCap times U_NrOfResources; other rates leave Frequency at zero.
            if (Resource.U_HasCycles == YesNoType.Yes)
            {
                switch (Resource.U_RunRate)
                {
                    case RateType.FixedSeconds:
                        Frequency = TimeSpan.FromSeconds(Resource.U_RunTime);
                        break;

                    case RateType.FixedMinutes:
                        Frequency = TimeSpan.FromMinutes(Resource.U_RunTime);
                        break;

                    case RateType.FixedHours:
                        Frequency = TimeSpan.FromHours(Resource.U_RunTime);
                        break;
                }

                QtyPerFrequency = Resource.U_CycleCap * Resource.U_NrOfResources;
            }
            else
            {
                // Fixed rates produce U_Qty every U_RunTime, and per-piece rates produce one piece
                // per resource every U_RunTime.
                switch (Resource.U_RunRate)
                {

                    case RateType.FixedSeconds:
                        Frequency = TimeSpan.FromSeconds(Resource.U_RunTime);
                        QtyPerFrequency = Resource.U_Qty;
                        break;

                    case RateType.FixedMinutes:
                        Frequency = TimeSpan.FromMinutes(Resource.U_RunTime);
                        QtyPerFrequency = Resource.U_Qty;
                        break;

                    case RateType.FixedHours:
                        Frequency = TimeSpan.FromHours(Resource.U_RunTime);
                        QtyPerFrequency = Resource.U_Qty;
                        break;

                    case RateType.SecondsPerPiece:
                        Frequency = TimeSpan.FromSeconds(Resource.U_RunTime);
                        QtyPerFrequency = Resource.U_NrOfResources;
                        break;

                    case RateType.MinutesPerPiece:
                        Frequency = TimeSpan.FromMinutes(Resource.U_RunTime);
                        QtyPerFrequency = Resource.U_NrOfResources;
                        break;

                    case RateType.HoursPerPiece:
                        // U_RunTime divided by 60 hours equals U_RunTime minutes, so U_RunTime 2
                        // with 3 resources gives a point every 2 minutes of 0.05.
                        Frequency = TimeSpan.FromHours(Resource.U_RunTime / 60d);
                        QtyPerFrequency = Resource.U_NrOfResources / 60d;
                        break;

                    case RateType.PiecesPerSecond:
                        // Pieces-per rates use a fixed one-second or one-minute period with
                        // U_RunTime times U_NrOfResources per period.
                        Frequency = TimeSpan.FromSeconds(1);
                        QtyPerFrequency = Resource.U_RunTime * Resource.U_NrOfResources;
                        break;

                    case RateType.PiecesPerMinute:
                        Frequency = TimeSpan.FromMinutes(1);
                        QtyPerFrequency = Resource.U_RunTime * Resource.U_NrOfResources;
                        break;

                    case RateType.PiecesPerHour:
                        // The hourly rate is spread over one-minute steps, so 120 per hour with 2
                        // resources gives 4 pieces each minute.
                        Frequency = TimeSpan.FromHours(1.0 / 60);
                        QtyPerFrequency = Resource.U_RunTime * Resource.U_NrOfResources / 60d;
                        break;
                }
            }
        }
    }
}
