namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Documents.PlantMaintenance.Common;
    using Documents.PlantMaintenance.MeterReading;
    using Enumerators;
    using System.Collections.Generic;

    /// <summary>
    /// Template checklist rows (CT_PF_MOT2_CODE) are children of ITask and are linked through
    /// U_TaskLineNum.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOT2_CODE", Parent = nameof(ITask))]
    public interface IChecklist:IUDOChildBean, IEnumerable<IChecklist>
    {

        /// <summary>
        /// The system columns are ignored by the mapping. Code identifies the template.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// The row's own key, separate from the task link below.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int U_LineNum { get; }

        /// <summary>
        /// Holds the parent task's U_LineNum value and is applied first because of Priority 1. It
        /// must name an existing task line.
        /// </summary>
        [AppEngineProperty(Priority = 1,ParentKey ="U_LineNum")]
        int U_TaskLineNum { get; set; }

        /// <summary>
        /// User-defined field  U_Sequence
        /// </summary>
        int U_Sequence { get; set; }

        /// <summary>
        /// User-defined field  U_CheckCode
        /// </summary>
        string U_CheckCode { get; set; }

        /// <summary>
        /// User-defined field  U_CheckScope
        /// </summary>
        string U_CheckScope { get; set; }

        /// <summary>
        /// User-defined field  U_Type
        /// </summary>
        CheckpointType U_Type { get; }

        /// <summary>
        /// User-defined field  U_RequiredEntry
        /// </summary>
        YesNoType U_RequiredEntry { get; set; }

        /// <summary>
        /// User-defined field  U_Done
        /// </summary>
        YesNoType U_Done { get; }

        /// <summary>
        /// User-defined field  U_MeterType
        /// </summary>
        string U_MeterType { get; set; }

        /// <summary>
        /// User-defined field  U_Aspect
        /// </summary>
        string U_Aspect { get; set; }

        /// <summary>
        /// User-defined field  U_AspectDescription
        /// </summary>
        string U_AspectDescription { get; }

        /// <summary>
        /// User-defined field  U_PointType
        /// </summary>
        string U_PointType { get; set; }

        /// <summary>
        /// User-defined field  U_PointTypeDescription
        /// </summary>
        string U_PointTypeDescription { get; }

        /// <summary>
        /// User-defined field  U_Findings
        /// </summary>
        string U_Findings { get; set; }

        /// <summary>
        /// User-defined field  U_MICode
        /// </summary>
        string U_MICode { get; set; }

        /// <summary>
        /// User-defined field  U_FollowUp
        /// </summary>
        YesNoType U_FollowUp { get; set; }

        /// <summary>
        /// User-defined field  U_SourceFollowUp
        /// </summary>
        FollowUpSource U_SourceFollowUp { get; set; }

        /// <summary>
        /// User-defined field  U_MemoFollowUp
        /// </summary>
        string U_MemoFollowUp { get; set; }

        /// <summary>
        /// User-defined field  U_Remarks
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        /// User-defined field  U_TemplateMO
        /// </summary>
        string U_TemplateMO { get; set; }

        /// <summary>
        /// User-defined field  U_MainOrderStatus
        /// </summary>
        MaintenanceOrderStatus U_MainOrderStatus { get; set; }

        /// <summary>
        /// User-defined field  U_MainOrderPriority
        /// </summary>
        string U_MainOrderPriority { get; set; }
        /// <summary>
        /// DS_ helpers that are not U_ columns. They match the DS_ fields on the route checklist.
        /// </summary>
        EntryType DS_EntryType { get; set; }
        string DS_PhysicalMICode { get; set; }
        string DS_MeterUnit { get; set; }
        string DS_UoM { get; set; }

    }
}
