/*
 * Declares the time lines of a registration entry. Each line holds its start and its end as
 * separate date and time values, plus a U_Type string.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{

    [AppEngineUDOChildBean]
    public interface ITimeTempRegLines : IUDOChildBean, IEnumerable<ITimeTempRegLines>
    {
        DateTime U_StartDate { get; set; }
        DateTime U_EndDate { get; set; }
        DateTime U_StartTime { get; set; }
        DateTime U_EndTime { get; set; }
        string U_Type { get; set; }
    }

}
