/*
 * Describes one serviced line of a schedule with identity and class codes and order settings. It
 * supports two triggering schemes: a time-based one with date and time pairs and a recurrence
 * count with a unit type, and a meter-based one with starting, required, trigger and interval
 * values. Dates and times are split into separate DateTime? fields, and durations use TimeSpan?.
 * Every field except U_LineNum is nullable, and Clone's copy shares nothing mutable.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    using System;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    using System.ComponentModel.DataAnnotations.Schema;

    public class ServicedMI : AppEngineUdo, ICloneable
    {
        public string U_LineCode { get; set; }

        public PMScheduleType? U_PMType { get; set; }

        public string U_MICode { get; set; }

        public string U_Description { get; set; }

        public string U_MIClassCode { get; set; }

        public string U_MICategoryCode { get; set; }

        public string U_EMType { get; set; }

        public string U_MeterUnit { get; set; }

        public string U_MOTemplate { get; set; }

        public string U_MOClassCode { get; set; }

        public string U_MOCategoryCode { get; set; }

        public MaintenanceOrderType? U_MOType { get; set; }

        public MaintenanceOrderStatus? U_MOStatus { get; set; }

        public string U_MOPriority { get; set; }

        /// <summary>
        /// TimeSpan? is used instead of a plain number, so the duration and hours per day carry
        /// their own units.
        /// </summary>
        public TimeSpan? U_MODuration { get; set; }

        public TimeSpan? U_HoursPerDay { get; set; }

        public YesNoType? U_TimeBased { get; set; }

        /// <summary>
        /// Each date field pairs with the time field after it. Both halves are separate DateTime?
        /// values, so a full moment needs both fields.
        /// </summary>
        public DateTime? U_StartingDate { get; set; }

        public DateTime? U_StartingTime { get; set; }

        public DateTime? U_RequiredDate { get; set; }

        public DateTime? U_RequiredTime { get; set; }

        public DateTime? U_CurrentTriggerDate { get; set; }

        public DateTime? U_CurrentTriggerTime { get; set; }

        public DateTime? U_LastTriggerDate { get; set; }

        public DateTime? U_LastTriggerTime { get; set; }

        public DateTime? U_LastServiceEndDate { get; set; }

        public DateTime? U_LastServiceEndTime { get; set; }

        /// <summary>
        /// U_PerformEvery is a bare count typed by U_PerformEveryType. U_FreqWarning and
        /// U_FreqWarningType pair the same way.
        /// </summary>
        public int? U_PerformEvery { get; set; }

        public PerformEveryType? U_PerformEveryType { get; set; }

        public int? U_FreqWarning { get; set; }

        public FrequencyWarningType? U_FreqWarningType { get; set; }

        public YesNoType? U_MeterBased { get; set; }

        public YesNoType? U_Extluding { get; set; }

        public PMTriggeredBy? U_TriggeredBy { get; set; }

        public double? U_StartingValue { get; set; }

        public double? U_RequiredMeterValue { get; set; }

        public double? U_CurrentTriggerValue { get; set; }

        public double? U_LastTriggerValue { get; set; }

        /// <summary>
        /// Meter readings are int? while meter values are double?, for example U_MeterReading
        /// beside U_LastServiceEndValue.
        /// </summary>
        public int? U_MeterReading { get; set; }

        public double? U_LastServiceEndValue { get; set; }

        public int? U_LastServiceEndMeterReading { get; set; }

        public double? U_MeterInterval { get; set; }

        public double? U_MeterWarning { get; set; }

        public string U_AssignedTo { get; set; }

        public int? U_LastMODocEntry { get; set; }

        public DateTime? U_DeactivatedDate { get; set; }

        public YesNoType? U_OutOfService { get; set; }
      
        /// <summary>
        /// Each serviced line is identified by its line number, which is read-only, and it is the
        /// only field here that cannot be null.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ServicedMI)this.MemberwiseClone();
        }

        public ServicedMI Clone()
        {
            return (ServicedMI)this.MemberwiseClone();
        }
    }
}
