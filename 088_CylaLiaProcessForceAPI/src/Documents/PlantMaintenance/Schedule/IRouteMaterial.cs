/*
 * Declares the material line held by ISchedule.RouteMaterials, enumerable as a sequence of its own
 * type. It carries the same item, quantity, unit, warehouse and issue fields as IMaterial,
 * preceded by a template line number and a material list code, description and class.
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
    public interface IRouteMaterial:IUDOChildBean,IEnumerable<IRouteMaterial>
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
        /// This is an int, as are the same-named fields in IRouteTask and IRouteTool.
        /// </summary>
        int U_TemplateLineNo { get; set; }
        string U_MaterialListCode { get; set; }
        string U_MaterialListDesc { get; set; }
        string U_MaterialListClass { get; set; }

        string U_ItemCode { get; set; }
        string U_RevisionCode { get; set; }
        string U_ItemName { get; set; }
        double U_Quantity { get; set; }

        string U_UoM { get; set; }

        string U_WhsCode { get; set; }

        string U_IssueType { get; set; }

    }
}
