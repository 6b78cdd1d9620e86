/*
 * Declares the tool line held by ISchedule.Tools, enumerable as a sequence of its own type.
 * IRouteTool declares the same fields separately, plus U_TemplateLineNo.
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
    public interface ITool : IUDOChildBean,IEnumerable<ITool>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        string U_ItemCode { get; set; }
       
        string U_ItemName { get; set; }
        string U_MICode { get; set; }
        
        string U_MIName { get; set; }
        string U_SerialNo { get; set; }
        string U_Description { get; set; }
        double U_Hours { get; set; }
        double U_Quantity { get; set; }
        /// <summary>
        /// Hours, quantity and total hours are independent settable doubles, and the contract
        /// computes none of them from the others.
        /// </summary>
        double U_TotalHours { get; set; }
        string U_MO { get; set; }

    }
}
