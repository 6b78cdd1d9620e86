/*
 * Describes dated exceptions to a resource calendar's working hours: each row pairs a date with a
 * from/to time window and remarks, and the interface enumerates its own type so one instance also
 * walks every row.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RCL2_Code")]
    public interface IResourceCalendarWorkingHoursExceptions:IUDOChildBean, IEnumerable<IResourceCalendarWorkingHoursExceptions>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        DateTime U_Date { get; set; }

        DateTime U_FromTime { get; set; }

        DateTime U_ToTime { get; set; }

        string U_Remarks { get; set; }

        string U_ParentCode { get; }
    }
}
