/*
 * Declares the settable material line held by ISchedule.Materials. It also extends IEnumerable of
 * itself, so one value doubles as the sequence of lines.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [AppEngineUDOChildBeanAttribute()]
    public interface IMaterial:IUDOChildBean,IEnumerable<IMaterial>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }


        /// <summary>
        /// IRouteMaterial declares these same seven fields separately. The two interfaces share no
        /// base, so a field added here does not appear there.
        /// </summary>
        string U_ItemCode { get; set; }
        string U_RevisionCode { get; set; }
        string U_ItemName { get; set; }
        double U_Quantity { get; set; }

        string U_UoM { get; set; }

        string U_WhsCode { get; set; }

        string U_IssueType { get; set; }

    }
}
