using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Determines if a PM schedule is fixed, variable or duplicate.
    /// </summary>
    [EnumType(new[] { (int)PMScheduleType.Fixed, (int)PMScheduleType.Variable, (int)PMScheduleType.Duplicate },
              new[] { "F", "V", "D" },
              (int)PMScheduleType.Fixed)]
    public enum PMScheduleType
    {
        /// <summary>
        /// Fixed.
        /// </summary>
        Fixed = 1, 

        /// <summary>
        /// Variable.
        /// </summary>
        Variable = 2,

        /// <summary>
        /// Duplicate.
        /// </summary>
        Duplicate = 3
    }

    /// <summary>
    /// PM schedule triggered by enum.
    /// </summary>
    [EnumType(new[] { (int)PMTriggeredBy.None, (int)PMTriggeredBy.TimeBased, (int)PMTriggeredBy.MeterBased,
                      (int)PMTriggeredBy.TimeAndMeterBased, (int)PMTriggeredBy.ManuallyForced },
              new[] { "N", "T", "M", "B", "F" },
              (int)PMTriggeredBy.None)]
    public enum PMTriggeredBy
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 1,

        /// <summary>
        /// TimeBased - PM Triggered based on time.
        /// </summary>
        TimeBased = 2,

        /// <summary>
        /// MeterBased - PM Triggered based on meter.
        /// </summary>
        MeterBased = 3,

        /// <summary>
        /// TimeAndMeterBased - PM Triggered based on time and meter.
        /// </summary>
        TimeAndMeterBased = 4,

        /// <summary>
        /// ManuallyForced - PM Triggered manually.
        /// </summary>
        ManuallyForced = 5
    }

    /// <summary>
    /// This is time period after which PM gets triggered.
    /// </summary>
    [EnumType(new[] { (int)PerformEveryType.Minutes, (int)PerformEveryType.Hours, (int)PerformEveryType.Days,
                      (int)PerformEveryType.Months, (int)PerformEveryType.Years },
              new[] { "Min", "Hour", "Day", "Mon", "Year" },
              (int)PerformEveryType.Minutes)]
    public enum PerformEveryType
    {
        /// <summary>
        /// Minutes.
        /// </summary>
        Minutes = 1,

        /// <summary>
        /// Hours.
        /// </summary>
        Hours   = 2,

        /// <summary>
        /// Days.
        /// </summary>
        Days    = 3,

        /// <summary>
        /// Months.
        /// </summary>
        Months  = 4,

        /// <summary>
        /// Years.
        /// </summary>
        Years   = 5
    }
}
