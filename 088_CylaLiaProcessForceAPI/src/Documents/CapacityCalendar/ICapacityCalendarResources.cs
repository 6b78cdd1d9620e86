/*
 * Describes the resources listed on a capacity calendar, each row naming a resource code with
 * remarks, and enumerates its own type so one instance also walks all rows.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CAL1_CODE")]
    public interface ICapacityCalendarResources : IUDOChildBean, IEnumerable<ICapacityCalendarResources>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        /// <summary>
        /// Unlike the Code and Object members around it, LogInst here carries no
        /// AppEnginePropertyIgnore mark.
        /// </summary>
        int LogInst { get; }

        [AppEngineProperty(Required = true)]
        string U_CalCode { get; set; }

        string U_RscCode { get; set; }

        string U_RscRemarks { get; set; }

        [AppEnginePropertyIgnore]
        string DS_RscName { get; }
    }
}
