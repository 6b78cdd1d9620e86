/*
 * Describes the holiday rows of a resource calendar, each a date with remarks; because the
 * interface is also an IEnumerable of itself, one instance serves both as the current row and as
 * the sequence that walks all rows.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RCL3_Code")]
    public interface IResourceCalendarHolidays : IUDOChildBean, IEnumerable<IResourceCalendarHolidays>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        DateTime U_Date { get; set; }

        string U_Remarks { get; set; }

        string U_ParentCode { get; }
    }
}
