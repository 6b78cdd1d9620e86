/*
 * Describes the working-hour rows of a resource calendar, each giving a day and a from/to time,
 * with get-only totals kept both as text and as separate hour and minute counts. The interface
 * enumerates its own type, so it is also the row sequence.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RCL1_Code")]
    public interface IResourceCalendarWorkingHours: IUDOChildBean, IEnumerable<IResourceCalendarWorkingHours>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_Day { get; set; }

        /// <summary>
        /// DateTime also carries a date part, so compare TimeOfDay when only the clock time
        /// matters.
        /// </summary>
        DateTime U_FromTime { get; set; }

        DateTime U_ToTime { get; set; }

        string U_ParentCode { get; }

        string DS_TotalTime { get; }

        int DS_TotalTimeHours { get; }

        int DS_TotalTimeMinutes { get; }
    }
}
