/*
 * Describes the periods of a capacity calendar, and the interface enumerates its own type to walk
 * all rows. Each row keeps its start and its end as separate date and time DateTime values,
 * alongside an int period code and a double availability.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CAL2_CODE")]
    public interface ICapacityCalendarPeriods: IUDOChildBean, IEnumerable<ICapacityCalendarPeriods>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEngineProperty(Required = true)]
        string U_CalCode { get; set; }

        int U_CalPrdCode { get; set; }

        DateTime U_StartDate { get; set; }

        DateTime U_StartTime { get; set; }

        DateTime U_EndDate { get; set; }

        DateTime U_EndTime { get; set; }

        double U_Availability { get; set; }

    }
}
