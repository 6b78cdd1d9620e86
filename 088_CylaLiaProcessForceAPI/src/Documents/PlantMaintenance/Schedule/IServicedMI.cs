/*
 * Declares the serviced MI line held by ISchedule.ServicedMIs, the only Schedule child line whose
 * attribute gives an explicit ObjectCode. It shares many field names with ISchedule, such as type,
 * frequency, meter and order settings, and adds trigger, required and last-service values. Each
 * moment is held as a date property and a separate time property, both typed DateTime. DS_
 * properties hold strings beside the U_ fields. Six methods declare the checks and trigger
 * calculations without defining them.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_PMS1_CODE")]
    public interface IServicedMI : IUDOChildBean,IEnumerable<IServicedMI>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        string U_LineCode { get; set; }

        PMScheduleType U_PMType { get; set; }
        string U_MICode { get; set; }
        string U_Description { get; set; }
        string U_MIClassCode { get; set; }
        string U_MICategoryCode { get; set; }

        string U_EMType { get; set; }
        string U_MeterUnit { get; set; }
        string U_MOTemplate { get; set; }
        string U_MOClassCode { get; set; }
        string U_MOCategoryCode { get; set; }


        MaintenanceOrderType U_MOType { get; set; }
        MaintenanceOrderStatus U_MOStatus { get; set; }

        string U_MOPriority { get; set; }

        TimeSpan U_MODuration { get; set; }
        
        TimeSpan U_HoursPerDay { get; set; }

        


        YesNoType U_TimeBased { get; set; }

        DateTime U_StartingDate { get; set; }

        DateTime U_StartingTime { get; set; }

        DateTime U_RequiredDate { get; set; }
        DateTime U_RequiredTime { get; set; }



        DateTime U_CurrentTriggerDate { get; set; }
        DateTime U_CurrentTriggerTime { get; set; }
        DateTime U_LastTriggerDate { get; set; }
        DateTime U_LastTriggerTime { get; set; }
        DateTime U_LastServiceEndDate { get; set; }
        DateTime U_LastServiceEndTime { get; set; }

        int U_PerformEvery { get; set; }

        PerformEveryType U_PerformEveryType { get; set; }

        int U_FreqWarning { get; set; }

        FrequencyWarningType U_FreqWarningType { get; set; }

        YesNoType U_MeterBased { get; set; }
        YesNoType U_Extluding { get; set; }

        PMTriggeredBy U_TriggeredBy { get; set; }

        double U_StartingValue { get; set; }



        double U_RequiredMeterValue { get; set; }
        double U_CurrentTriggerValue { get; set; }
        double U_LastTriggerValue { get; set; }
        /// <summary>
        /// U_MeterReading and U_LastServiceEndMeterReading are int, whereas the meter value fields
        /// around them are double.
        /// </summary>
        int U_MeterReading { get; set; }
        double U_LastServiceEndValue { get; set; }
        int U_LastServiceEndMeterReading { get; set; }

        double U_MeterInterval { get; set; }
        double U_MeterWarning { get; set; }

        string U_AssignedTo { get; set; }



        int U_LastMODocEntry { get; set; }

        DateTime U_DeactivatedDate { get; set; }
        YesNoType U_OutOfService { get; set; }


        /// <summary>
        /// DS_MODurationString and DS_HoursPerDayString are strings that sit beside the TimeSpan
        /// fields U_MODuration and U_HoursPerDay. The interface does not keep them in step.
        /// </summary>
        string DS_MODurationString { get; set; }
        string DS_HoursPerDayString { get; set; }
        string DS_MeterReadingDocNum { get; set; }
        string DS_ServiceEndMeterReadingDocNum { get; set; }
        string DS_LastMODocNum { get; set; }
        string DS_LastMOStatus { get; set; }
        string DS_LastMOStatusDate { get; set; }
        string DS_LastMOStatusTime { get; set; }
        void CheckMeterWarningConstraints();
        void CheckFrequencyWarningConstraints();
        void CalculateCurrentTriggerDate();
        /// <summary>
        /// excludeMode defaults to false. C# fills in that default at each call site from the
        /// declaration the caller compiles against, so a call through this interface passes false
        /// even if an implementation declares another default.
        /// </summary>
        void CalculateTriggerAndRequredDate(bool excludeMode = false);


        

        void CalculateCurrentTriggerMeterValue();
        /// <summary>
        /// This has the same default as the date version: a caller that omits excludeMode passes
        /// false.
        /// </summary>
        void CalculateTriggerAndRequredMeterValue(bool excludeMode = false);


    }
}
