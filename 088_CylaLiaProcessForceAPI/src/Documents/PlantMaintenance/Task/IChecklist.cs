/*
 * Declares the checklist line of the Task document, tagged with object code CT_PF_TSK1_CODE and
 * enumerable as a sequence of its own type. Many fields are get-only here, among them type, done,
 * meter type, aspect and point descriptions, findings and the update stamp. Callers of this
 * interface can read those fields but cannot assign them.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_TSK1_CODE")]
    public interface IChecklist : IUDOChildBean, IEnumerable<IChecklist>
    {

        [AppEnginePropertyIgnore()]
        string Code { get; }
        [AppEnginePropertyIgnore()]
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }

        int U_Sequence { get; set; }

        /// <summary>
        /// U_CheckCode is the only property in these interfaces given a Priority.
        /// </summary>
        [AppEngineProperty( Priority =1)]
        string U_CheckCode { get; set; }

        string U_CheckScope { get; set; }

        CheckpointType U_Type { get; }

        YesNoType U_RequiredEntry { get; set; }


        YesNoType U_Done { get;  } //Y/N

        string U_MeterType { get;  }

        string U_Aspect { get;  }
        string U_AspectDescription { get; }
        string U_PointType { get;  }
        string U_PointTypeDescription { get; }
        string U_Findings { get;  }
        string U_MICode { get; set; }

        YesNoType U_FollowUp { get; set; }

        FollowUpSource U_SourceFollowUp { get; set; }

        string U_MemoFollowUp { get; set; }



        string U_Remarks { get; set; }


        string U_TemplateMainOrder { get; set; }
        MaintenanceOrderStatus U_MainOrderStatus { get; set; }
        string U_MainOrderPriority { get; set; }

        string U_UpdatedBy { get;}
        DateTime U_UpdateDate { get; }



        /// <summary>
        /// The three DS_ members are settable, in contrast to the get-only U_ fields before them.
        /// </summary>
        MeterReading.EntryType DS_EntryType { get; set; }

        string DS_PhysicalMICode { get; set; }
        string DS_MeterUnit { get; set; }

    }
}
