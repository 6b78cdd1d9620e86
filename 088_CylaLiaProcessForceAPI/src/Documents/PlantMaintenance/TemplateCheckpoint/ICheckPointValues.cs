/*
 * Declares a value-range line of a checkpoint template, tagged with object code CT_PF_TCH2_CODE
 * and enumerable over its own type. It pairs a numeric range with an order template, status,
 * priority and memo.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_TCH2_CODE")]
    public interface ICheckPointValues : IUDOChildBean, IEnumerable<ICheckPointValues>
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
        /// The interface does not require U_RangeValueFrom to be at most U_RangeValueTo.
        /// </summary>
        double U_RangeValueFrom { get; set; }
        double U_RangeValueTo { get; set; }

       
        string U_TemplateMO { get; set; }

        /// <summary>
        /// DefaultValue only records WorkRequest as metadata and does not set the property itself.
        /// The EnumType attribute lists nine numbers and nine codes.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" },1) ]
        MaintenanceOrderStatus U_MOStatus { get; set; }


        string U_MOPriority { get; set; }

        string U_Memo { get; set; }

    }
}
