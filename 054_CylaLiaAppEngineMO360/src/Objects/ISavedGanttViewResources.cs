/*
 * Declares the bean for one resources line of a saved view. It also enumerates its own type, so
 * the single Resources value on ISavedGanttView can be iterated as all the lines.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.AppEngine.MO360.Objects
{
    [AppEngineUDOChildBean]
    public interface ISavedGanttViewResources : IUDOChildBean, IEnumerable<ISavedGanttViewResources>
    {
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_RscCode { get; set; }
        int U_LineNum { get; set; }
    }
}
