/*
 * Holds one resource's timing data for a cost roll-up and converts each of its four times (queue,
 * setup, run and stock) into hours, using the rate type stored beside it. Each time and its rate
 * are set separately. ConvertRateType can produce a rate from a short string code, and ConvertType
 * sets the resource kind from a one-letter code. The *InHours properties are recomputed from the
 * current time and rate on every read. Clone returns an independent copy, because every copied
 * member is a value type or an immutable string.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class Resource
    {
        #region Constructors        
        /// <summary>
        /// Every rate starts as Unknown, so each *InHours property reads 0 until a rate type is
        /// assigned, even if a time has already been set.
        /// </summary>
        public Resource()
        {
            ResourceCode = "";
            IsDefault = false;
            QueueTime = 0;
            QueueRate = RateType.Unknown;
            SetupTime = 0;
            SetupRate = RateType.Unknown;
            RunTime = 0;
            RunRate = RateType.Unknown;
            StockTime = 0;
            StockRate = RateType.Unknown;
            HasCycles = false;
            CycleCapacity = 0;
            Type = ResourceType.Unknown;
            NumberOfResources = 0;
        }
        #endregion Constructors

        #region Properties - General                      
        public string ResourceCode { get; set; }
        public bool IsDefault { get; set; }
        public decimal QueueTime { get; set; }
        public RateType QueueRate { get; set; }
        /// <summary>
        /// Only the three fixed rate types are converted; per-piece rates and Unknown yield 0, so a
        /// queue time given per piece adds nothing. Example: 90 with FixedMinutes gives 90 / 60 =
        /// 1.5 hours.
        /// </summary>
        public decimal QueueTimeInHours
        {
            get
            {
                switch (QueueRate)
                {
                    case RateType.FixedHours:
                        return QueueTime;
                    case RateType.FixedMinutes:
                        return QueueTime / 60;
                    case RateType.FixedSeconds:
                        return QueueTime / 3600;
                    default:
                        return 0;
                }
            }
        }
        public decimal RunTime { get; set; }
        public RateType RunRate { get; set; }
        /// <summary>
        /// Fixed and time-per-piece rates are scaled straight to hours. Pieces-per rates are first
        /// inverted to get the time per piece, so the result is hours per piece.
        /// </summary>
        public decimal RunTimeInHours
        {
            get
            {
                switch (RunRate)
                {
                    case RateType.FixedHours:
                        return RunTime;
                    case RateType.FixedMinutes:
                        return RunTime / 60;
                    case RateType.FixedSeconds:
                        return RunTime / 3600;
                    case RateType.SecondsPerPiece:
                        return RunTime / 3600;
                    case RateType.MinutesPerPiece:
                        return RunTime / 60;
                    case RateType.HoursPerPiece:
                        return RunTime;
                    // Example: 2 pieces per second gives 1 / 2 = 0.5 seconds per piece, then 0.5 /
                    // 3600 ≈ 0.000139 hours. A zero rate returns 0 instead of dividing by zero,
                    // and the two cases below follow the same pattern.
                    case RateType.PiecesPerSecond:
                        if (RunTime == decimal.Zero)
                            return decimal.Zero;
                        return 1 / RunTime / 3600;
                    case RateType.PiecesPerMinute:
                        if (RunTime == decimal.Zero)
                            return decimal.Zero;
                        return 1 / RunTime / 60;
                    case RateType.PiecesPerHour:
                        if (RunTime == decimal.Zero)
                            return decimal.Zero;
                        return 1 / RunTime;
                    default:
                        return 0;
                }
            }
        }

        public decimal SetupTime { get; set; }
        public RateType SetupRate { get; set; }
        /// <summary>
        /// Uses the same fixed-only conversion as queue time. For example, 1800 with FixedSeconds
        /// gives 0.5 hours, while any per-piece rate gives 0.
        /// </summary>
        public decimal SetupTimeInHours
        {
            get
            {
                switch (SetupRate)
                {
                    case RateType.FixedHours:
                        return SetupTime;
                    case RateType.FixedMinutes:
                        return SetupTime / 60;
                    case RateType.FixedSeconds:
                        return SetupTime / 3600;
                    default:
                        return 0;
                }
            }
        }
        public decimal StockTime { get; set; }
        public RateType StockRate { get; set; }
        /// <summary>
        /// Also fixed-only: 2 with FixedHours stays 2, and a per-piece or Unknown rate gives 0.
        /// </summary>
        public decimal StockTimeInHours
        {
            get
            {
                switch (StockRate)
                {
                    case RateType.FixedHours:
                        return StockTime;
                    case RateType.FixedMinutes:
                        return StockTime / 60;
                    case RateType.FixedSeconds:
                        return StockTime / 3600;
                    default:
                        return 0;
                }
            }
        }
        public bool HasCycles { get; set; }
        public decimal CycleCapacity { get; set; }
        public ResourceType Type { get; set; }
        public decimal NumberOfResources { get; set; }

        /// <summary>
        /// Matches case-sensitively and stores the result on this instance. Lowercase, longer or
        /// null input sets Unknown rather than throwing.
        /// </summary>
        public void ConvertType(string type)
        {
            switch (type)
            {
                case "M":
                    Type = ResourceType.Machine;
                    break;
                case "L":
                    Type = ResourceType.Labor;
                    break;
                case "T":
                    Type = ResourceType.Tool;
                    break;
                case "S":
                    Type = ResourceType.Subcontractor;
                    break;
                default:
                    Type = ResourceType.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Static, unlike ConvertType, so the caller must assign the returned rate to whichever of
        /// the four rate properties it belongs to. An unrecognised or null code returns Unknown,
        /// which makes that time's *InHours value 0.
        /// </summary>
        public static RateType ConvertRateType(string rateType)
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
                    return RateType.Unknown;
            }
        }
        #endregion Properties - General         

        internal void Recalculate(decimal ratio)
        {
        }

        /// <summary>
        /// Copies each property by hand. A property added to the class must also be added here, or
        /// the clone will keep the constructor's default for it.
        /// </summary>
        internal Resource Clone()
        {
            return new Resource
            {
                ResourceCode = ResourceCode,
                IsDefault = IsDefault,
                QueueTime = QueueTime,
                QueueRate = QueueRate,
                SetupTime = SetupTime,
                SetupRate = SetupRate,
                RunTime = RunTime,
                RunRate = RunRate,
                StockTime = StockTime,
                StockRate = StockRate,
                HasCycles = HasCycles,
                CycleCapacity = CycleCapacity,
                Type = Type,
                NumberOfResources = NumberOfResources
            };
        }
    }
}
