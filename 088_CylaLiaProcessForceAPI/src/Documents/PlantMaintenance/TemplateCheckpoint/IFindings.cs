/*
 * Declares a findings line of a checkpoint template, tagged with object code CT_PF_TCH1_CODE and
 * enumerable over its own type. Callers can set the selection flag, the finding code and the order
 * fields. The description, general flag, MI class and MI category are get-only.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_TCH1_CODE")]
    public interface IFindings : IUDOChildBean, IEnumerable<IFindings>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        YesNoType U_Select { get; set; }
        string U_FindCode { get; set; }
        string U_Description { get; }

        YesNoType U_General { get; }

        string U_MIClass { get; }

        string U_MICategory { get; }
       

        string U_TemplateMO { get; set; }

        /// <summary>
        /// This carries the same DefaultValue and the same nine-number, nine-code EnumType lists as
        /// ICheckPointValues.U_MOStatus. DefaultValue is metadata only and does not assign
        /// WorkRequest.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        MaintenanceOrderStatus U_MOStatus { get; set; }


        string U_MOPriority { get; set; }

        string U_Memo { get; set; }

    }
}
