/*
 * Represents one resource line of a costed bill of materials: queue, run, setup and stock times,
 * each paired with a RateType, plus the hourly rates held in Costing. The *InHours properties
 * normalise those times to hours, and the full constructor uses them to fill the *InSeconds fields
 * once. GetAtlQueueCosts and GetAtlRunCosts turn hours and hourly rates into a cost spread over a
 * yield-adjusted batch, optionally multiplied by NoOfResources. GetAtlRunCosts briefly rescales
 * RunTime by the parent quantity and restores it before returning. The two ConvertToRateType
 * overloads map rate codes to and from RateType, falling back to FixedHours.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
   [Log(AttributePriority = 20)]
    partial class Resource
    {
        public string LineNo { get; set; }

        public bool IsCollapsed { get; set; }

        public bool IsHidden { get; set; }
        /// <summary>
        /// Each instance gets a fresh GUID string in the constructor; ParentGuid is whatever the
        /// caller passes.
        /// </summary>
        public string Guid { get; set; }

        public string ParentGuid { get; set; }

        public string ResourceCode { get; set; }

        public string ResourceName { get; set; }

        public double QueueTime { get; set; }

        /// <summary>
        /// Only the three fixed rates convert; any per-piece or pieces-per rate gives 0 here.
        /// Example: QueueTime 90 with FixedMinutes gives 1.5 hours.
        /// </summary>
        public double QueueTimeInHours
        {
            get
            {
                switch (QueueRate)
                {
                    case RateType.FixedHours:
                        return QueueTime;

                    case RateType.FixedMinutes:
                        return QueueTime * 1.0 / 60.0;

                    case RateType.FixedSeconds:
                        return QueueTime * 1.0 / 3600.0;
                }

                return 0;
            }
        }

        /// <summary>
        /// Filled only by the full constructor from QueueTimeInHours, so it goes stale if QueueTime
        /// or QueueRate change afterwards.
        /// </summary>
        public double QueueTimeInSeconds { get; set; }

        public RateType QueueRate { get; set; }

        private double _runTime;

        /// <summary>
        /// NaN is stored as 0, which matters when GetAtlRunCosts assigns RunTime / parentQty and
        /// both are 0.
        /// </summary>
        public double RunTime
        {
            get
            {
                return _runTime;
            }
            set
            {
                if (double.IsNaN(value))
                {
                    _runTime = 0;
                    return;
                }
                _runTime = value;
            }
        }

        /// <summary>
        /// Per-piece rates convert like fixed ones, while pieces-per rates are inverted into hours
        /// per piece. Example: PiecesPerHour with RunTime 4 gives 0.25, and PiecesPerMinute with
        /// RunTime 2 gives (1/2)/60 ≈ 0.0083. A RunTime of 0 with a pieces-per rate yields
        /// infinity.
        /// </summary>
        public double RunTimeInHours
        {
            get
            {
                switch (RunRate)
                {
                    case RateType.FixedHours:
                        return RunTime;

                    case RateType.FixedMinutes:
                        return RunTime * 1.0 / 60.0;

                    case RateType.FixedSeconds:
                        return RunTime * 1.0 / 3600.0;

                    case RateType.SecondsPerPiece:
                        return RunTime * 1.0 / 3600.0;

                    case RateType.MinutesPerPiece:
                        return RunTime * 1.0 / 60.0;

                    case RateType.HoursPerPiece:
                        return RunTime;

                    case RateType.PiecesPerSecond:
                        return 1.0 / RunTime * 1.0 / 3600.0;

                    case RateType.PiecesPerMinute:
                        return 1.0 / RunTime * 1.0 / 60.0;

                    case RateType.PiecesPerHour:
                        return 1.0 / RunTime * 1.0;
                }

                return 0;
            }
        }

        public double RunTimeInSeconds { get; set; }

        public RateType RunRate { get; set; }

        public double SetupTime { get; set; }

        /// <summary>
        /// Same fixed-only conversion as the queue time; other rates give 0.
        /// </summary>
        public double SetupTimeInHours
        {
            get
            {
                switch (SetupRate)
                {
                    case RateType.FixedHours:
                        return SetupTime;

                    case RateType.FixedMinutes:
                        return SetupTime * 1.0 / 60.0;

                    case RateType.FixedSeconds:
                        return SetupTime * 1.0 / 3600.0;
                }

                return 0;
            }
        }

        public double SetupTimeInSeconds { get; set; }

        public RateType SetupRate { get; set; }

        public double StockTime { get; set; }

        public double StockTimeInHours
        {
            get
            {
                switch (StockRate)
                {
                    case RateType.FixedHours:
                        return StockTime;

                    case RateType.FixedMinutes:
                        return StockTime * 1.0 / 60.0;

                    case RateType.FixedSeconds:
                        return StockTime * 1.0 / 3600.0;
                }

                return 0;
            }
        }

        public double StockTimeInSeconds { get; set; }

        public RateType StockRate { get; set; }

        /// <summary>
        /// Supplies QueueHourlyRate and RunHourlyRate; both cost methods return 0 when this is
        /// null.
        /// </summary>
        public ResourceCostingData Costing { get; set; }

        public bool HasCycles { get; set; }

        public double CycleCapacity { get; set; }

        public double NoOfResources { get; set; }

        /// <summary>
        /// Starts with all times at zero, all rates FixedHours and a new ResourceCostingData;
        /// HasCycles, CycleCapacity and NoOfResources keep their defaults of false and 0.
        /// </summary>
        public Resource(string parentGuid, string resourceCode)
        {
            LineNo = "";
            IsCollapsed = false;
            IsHidden = false;

            Guid = System.Guid.NewGuid().ToString();

            ParentGuid = parentGuid;

            ResourceCode = resourceCode;
            ResourceName = "";

            QueueTimeInSeconds = 0;
            QueueTime = 0;
            QueueRate = RateType.FixedHours;

            RunTimeInSeconds = 0;
            RunTime = 0;
            RunRate = RateType.FixedHours;

            SetupTimeInSeconds = 0;
            SetupTime = 0;
            SetupRate = RateType.FixedHours;

            StockTimeInSeconds = 0;
            StockTime = 0;
            StockRate = RateType.FixedHours;

            Costing = new ResourceCostingData();
        }

        /// <summary>
        /// Chains to the basic constructor for the identifier and defaults, then overwrites times,
        /// rates and cycle settings.
        /// </summary>
        public Resource(string parentGuid, string resourceCode, double queueTime, RateType queueRate,
                                                                        double runTime, RateType runRate,
                                                                        double setupTime, RateType setupRate,
                                                                        double stockTime, RateType stockRate,
                                                                        bool hasCycles, double cycleCapacity, int noOfResources)
            : this(parentGuid, resourceCode)
        {
            QueueTime = queueTime;
            QueueRate = queueRate;

            RunTime = runTime;
            RunRate = runRate;

            SetupTime = setupTime;
            SetupRate = setupRate;

            StockTime = stockTime;
            StockRate = stockRate;

            HasCycles = hasCycles;
            CycleCapacity = cycleCapacity;
            NoOfResources = noOfResources;

            // Must run after the rates are assigned, otherwise the hour conversions would still
            // use the FixedHours defaults.
            QueueTimeInSeconds = QueueTimeInHours * 3600;
            RunTimeInSeconds = RunTimeInHours * 3600;
            SetupTimeInSeconds = SetupTimeInHours * 3600;
            StockTimeInSeconds = StockTimeInHours * 3600;
        }

        /// <summary>
        /// Any unrecognised code, including null, falls back to FixedHours.
        /// </summary>
        public static RateType ConvertToRateType(string rateType)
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

                default:
                    return RateType.FixedHours;
            }
        }

        /// <summary>
        /// Inverse of the string overload; a RateType value outside the listed cases gives "FH".
        /// </summary>
        public static string ConvertToRateType(RateType rateType)
        {
            switch (rateType)
            {
                case RateType.FixedSeconds:
                    return "FS";

                case RateType.FixedMinutes:
                    return "FM";

                case RateType.FixedHours:
                    return "FH";

                case RateType.SecondsPerPiece:
                    return "SPP";

                case RateType.MinutesPerPiece:
                    return "MPP";

                case RateType.HoursPerPiece:
                    return "HPP";

                case RateType.PiecesPerSecond:
                    return "PPS";

                case RateType.PiecesPerMinute:
                    return "PPM";

                case RateType.PiecesPerHour:
                    return "PPH";

                default:
                    return "FH";
            }
        }

        /// <summary>
        /// Returns queue cost per unit of batch, or 0 for a non-positive batch, missing Costing, or
        /// an infinite or NaN result such as when yield is 0. Example: batch 10, yield 80,
        /// FixedHours queue of 2 and hourly rate 50 give batch 12.5 and factor 1.25, so 2 × 1.25 ×
        /// 50 / 12.5 = 10.
        /// </summary>
        public double GetAtlQueueCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;
            if (Costing == null)
                return 0;

            // Yield is a percentage; below 100 it enlarges the effective batch.
            if (!operation.IgnoreYield)
                batchSize = batchSize * 100.0 / yield;
            double queueMilestone = !operation.IgnoreYield ? 100.0 / yield : 1;

            double atlQueue = 0;
            // A non-fixed queue rate with UseInTimeCalculation costs ResultQuantity at the queue
            // rate; otherwise QueueTimeInHours is used, which is 0 for non-fixed rates.
            if (operation.UseInTimeCalculation &&
                (QueueRate != RateType.FixedHours
                && QueueRate != RateType.FixedMinutes
                && QueueRate != RateType.FixedSeconds))
                atlQueue = (isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.QueueHourlyRate / batchSize);
            else
                atlQueue = (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * queueMilestone * Costing.QueueHourlyRate / batchSize);

            return !double.IsInfinity(atlQueue) && !double.IsNaN(atlQueue)
                    ? atlQueue
                    : 0;
        }

        /// <summary>
        /// The runRate argument chooses the branch, while RunTimeInHours still converts using the
        /// RunRate property.
        /// </summary>
        public double GetAtlRunCosts(double batchSize, RateType runRate, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            //We adjust run time to parent operations quantity
            //Resource runrate is per 1 parent qty
            double temporaryRunTime = RunTime;
            // Pieces-per rates are divided by the parent quantity so that RunTimeInHours sees the
            // rescaled value. Example: PiecesPerHour with RunTime 60 and parentQty 2 becomes 30,
            // giving 1/30 hour.
            if (RunRate == RateType.PiecesPerHour ||
                RunRate == RateType.PiecesPerMinute ||
                RunRate == RateType.PiecesPerSecond)
                RunTime = temporaryRunTime / parentQty;

            // The guards sit inside try so that RunTime is restored on every return path.
            try
            {
                if (batchSize <= 0)
                    return 0;
                if (Costing == null)
                    return 0;

                if (!operation.IgnoreYield)
                    batchSize = batchSize * 100.0 / yield;

                double yieldMilestone = !operation.IgnoreYield ? 100.0 / yield : 1;
                // The number of cycles is the smallest multiple of CycleCapacity covering the
                // batch, with a minimum of 1. Example: capacity 4 and batch 10 step through 4, 8
                // and 12, giving 3 cycles. A capacity of 0 or less, or an infinite batch, leaves
                // it at 1.
                if (HasCycles == true)
                {
                    double batchLeftCapacity = CycleCapacity;
                    int noOfCycles = 1;
                    while (CycleCapacity > 0 && !double.IsInfinity(batchSize) && batchLeftCapacity < batchSize)
                    {
                        batchLeftCapacity += CycleCapacity;
                        noOfCycles++;
                    }

                    switch (runRate)
                    {
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            // With a fixed run time the full run time is repeated per cycle and
                            // spread over the yield-adjusted batch.
                            var atlRunFixed = (isDynamic ? NoOfResources : 1) *
                                (RunTimeInHours * yieldMilestone * Costing.RunHourlyRate * noOfCycles / batchSize);
                            return !double.IsInfinity(atlRunFixed) && !double.IsNaN(atlRunFixed) ?
                                atlRunFixed : 0;

                        default:
                            if (operation.UseInTimeCalculation)
                            {
                                // This in-time path ignores the yield factor and NoOfResources.
                                var atlRun = operation.ResultQuantity * Costing.RunHourlyRate * noOfCycles / batchSize;
                                return !double.IsInfinity(atlRun) && !double.IsNaN(atlRun) ?
                                    atlRun : 0;
                            }

                            var atlRunWithoutIntime = RunTimeInHours * yieldMilestone * Costing.RunHourlyRate * noOfCycles / batchSize;

                            return !double.IsInfinity(atlRunWithoutIntime) && !double.IsNaN(atlRunWithoutIntime) ?
                                atlRunWithoutIntime : 0;
                    }
                }
                else
                {
                    // Without cycles, the fixed branch charges the whole run once. Example:
                    // RunTimeInHours 3, rate 40, batch 10 and yield 100 give 12, or 24 when
                    // dynamic with 2 resources.
                    switch (runRate)
                    {
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            var atlRunFixed = (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldMilestone * Costing.RunHourlyRate / batchSize);
                            return !double.IsInfinity(atlRunFixed) && !double.IsNaN(atlRunFixed) ?
                                atlRunFixed : 0;

                        default:
                            if (operation.UseInTimeCalculation)
                            {
                                // Non-fixed rates are already per piece, so this result is not
                                // divided by batchSize.
                                var atlRun = operation.ResultQuantity * Costing.RunHourlyRate;
                                return !double.IsInfinity(atlRun) && !double.IsNaN(atlRun) ?
                                    atlRun : 0;
                            }

                            // Example: HoursPerPiece 0.5, hourly rate 40 and yield 100 give 20 per
                            // piece.
                            var atlRunWithoutIntime = RunTimeInHours * yieldMilestone * Costing.RunHourlyRate;

                            return !double.IsInfinity(atlRunWithoutIntime) && !double.IsNaN(atlRunWithoutIntime) ?
                                atlRunWithoutIntime : 0;
                    }
                }
            }
            finally
            {
                // Puts back the value saved before the parent-quantity rescaling; the setter turns
                // a NaN into 0.
                RunTime = temporaryRunTime;
            }
        }
    }
}
