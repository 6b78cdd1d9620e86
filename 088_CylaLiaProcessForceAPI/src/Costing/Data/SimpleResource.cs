/*
 * Holds one resource's queue, run, setup and stock times, each with a rate type that says how the
 * number is to be read. It also converts each time to hours for costing. Queue, setup and stock
 * times are converted only when their rate is fixed. Run time is also converted from per-piece and
 * pieces-per rates. ConvertToRateType maps short rate strings to RateType values, and
 * SimpleBillOfMaterials.Recalculate rescales the stored times when their rate is pieces-per.
 */
using System;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    [Log]
    internal class SimpleResource
    {
        public string ResourceCode { get; set; }

        public double QueueTime { get; set; }

        /// <summary>
        /// Gives 0 for any rate that is not one of the three fixed rates, so per-piece or
        /// pieces-per queue times do not count toward hours here. SetupTimeInHours and
        /// StockTimeInHours follow the same rule.
        /// </summary>
        public double QueueTimeInHours
        {
            get
            {
                switch (QueueRate)
                {
                    case RateType.FixedHours: return QueueTime;
                    case RateType.FixedMinutes: return QueueTime / 60.0;
                    case RateType.FixedSeconds: return QueueTime / 3600.0;
                    default:
                        return 0;
                }
            }
        }

        public RateType QueueRate { get; set; }

        public double RunTime { get; set; }

        /// <summary>
        /// A per-piece rate is converted to hours per piece. A pieces-per rate is first inverted to
        /// time per piece. Example: 4 pieces per hour gives 0.25 hours, and 2 pieces per minute
        /// gives 0.5 minutes, which is about 0.00833 hours.
        /// </summary>
        public double RunTimeInHours
        {
            get
            {
                switch (RunRate)
                {
                    case RateType.FixedHours: return RunTime;
                    case RateType.FixedMinutes: return RunTime / 60.0;
                    case RateType.FixedSeconds: return RunTime / 3600.0;
                    case RateType.SecondsPerPiece: return RunTime / 3600.0;
                    case RateType.MinutesPerPiece: return RunTime / 60.0;
                    case RateType.HoursPerPiece: return RunTime;
                    // A RunTime of 0 returns 0 rather than dividing by zero.
                    case RateType.PiecesPerSecond: if (RunTime == 0) { return 0; } else { return (1.0 / RunTime) / 3600.0; }
                    case RateType.PiecesPerMinute: if (RunTime == 0) { return 0; } else { return (1.0 / RunTime) / 60.0; }
                    case RateType.PiecesPerHour: if (RunTime == 0) { return 0; } else { return (1.0 / RunTime); }
                    default:
                        return 0;
                }
            }
        }

        public RateType RunRate { get; set; }

        public double SetupTime { get; set; }

        public double SetupTimeInHours
        {
            get
            {
                switch (SetupRate)
                {
                    case RateType.FixedHours: return SetupTime;
                    case RateType.FixedMinutes: return SetupTime / 60.0;
                    case RateType.FixedSeconds: return SetupTime / 3600.0;
                    default:
                        return 0;
                }
            }
        }
        public RateType SetupRate { get; set; }

        public double StockTime { get; set; }

        public double StockTimeInHours
        {
            get
            {
                switch (StockRate)
                {
                    case RateType.FixedHours: return StockTime;
                    case RateType.FixedMinutes: return StockTime / 60.0;
                    case RateType.FixedSeconds: return StockTime / 3600.0;
                    default:
                        return 0;
                }
            }
        }

        public RateType StockRate { get; set; }

        public bool HasCycles { get; set; }

        public double CycleCapacity { get; set; }

        public string OperationCode { get; set; }

        public int RoutingOperationCode { get; set; }

        public bool IgnoreYield { get; set; }

        /// <summary>
        /// Sets only the code. The times are 0, the rates take the enum's default value, and the
        /// flags are false.
        /// </summary>
        public SimpleResource(string resourceCode)
        {
            ResourceCode = resourceCode;
        }

        public SimpleResource(string resourceCode, double queueTime, RateType queueRate, double runTime, RateType runRate,
                              double setupTime, RateType setupRate, double stockTime, RateType stockRate,
                              bool hasCycles, double cycleCapacity, string oprCode, int rtgOprCode) : this(resourceCode)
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
            OperationCode = oprCode;
            RoutingOperationCode = rtgOprCode;
            IgnoreYield = false;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other string, including null, falls through to
        /// FixedHours, so an unknown code is read as fixed hours rather than rejected.
        /// </summary>
        public static RateType ConvertToRateType(string rateType)
        {
            try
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
            catch (Exception)
            {
                throw;
            }
        }
    }
}
