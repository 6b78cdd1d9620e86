namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Documents.PlantMaintenance.Common;
    using Documents.PlantMaintenance.MeterReading;
    using Enumerators;
    using System.Collections.Generic;

    /// <summary>
    /// Route checklist rows (CT_PF_MTR10_CODE) are children of IRouteTask. A row links to its task
    /// through U_RouteTaskLineNum.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR10_CODE", Parent = nameof(IRouteTask))]
    public interface IRouteChecklist : IUDOChildBean, IEnumerable<IRouteChecklist>
    {
        /// <summary>
        /// The system columns are ignored by the mapping. The link to the parent row goes through
        /// the U_ field below, not through LineId.
        /// </summary>
        [AppEnginePropertyIgnore]
        int DocEntry { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// Holds the parent route task's U_LineNum value, which is why ParentKey is "U_LineNum". It
        /// has Priority 1, so it is applied before the other fields and the row is bound to its
        /// task first.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_RouteTaskLineNum { get; set; }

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
        CheckpointType U_Type { get; set; }

        /// <summary>
        /// User-defined field  U_RequiredEntry
        /// </summary>
        YesNoType U_RequiredEntry { get; set; }

        /// <summary>
        /// User-defined field  U_Done
        /// </summary>
        YesNoType U_Done { get; set; }

        /// <summary>
        /// User-defined field  U_MeterType
        /// </summary>
        string U_MeterType { get; set; }

        /// <summary>
        /// User-defined field  U_ReadingDocNo
        /// </summary>
        string U_ReadingDocNo { get; set; }

        /// <summary>
        /// User-defined field  U_Aspect
        /// </summary>
        string U_Aspect { get; set; }

        /// <summary>
        /// User-defined field  U_AspectDescription
        /// </summary>
        string U_AspectDescription { get; set; }

        /// <summary>
        /// User-defined field  U_PointType
        /// </summary>
        string U_PointType { get; set; }

        /// <summary>
        /// User-defined field  U_PointTypeDescription
        /// </summary>
        string U_PointTypeDescription { get; set; }

        /// <summary>
        /// User-defined field  U_MethodCode
        /// </summary>
        string U_MethodCode { get; set; }

        /// <summary>
        /// User-defined field  U_Condition
        /// </summary>
        string U_Condition { get; set; }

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
        /// Determine if row is filled
        /// </summary>
        /// <returns></returns>
        bool IsRowFilled();

        /// <summary>
        /// DS_ helpers that are not U_ columns: entry type, physical item code, meter unit and UoM.
        /// The same four appear on the template checklist.
        /// </summary>
        EntryType DS_EntryType { get; set; }
        /// <summary>
        /// The physical item code is kept separately from U_MICode.
        /// </summary>
        string DS_PhysicalMICode { get; set; }
        string DS_MeterUnit { get; set; }
        string DS_UoM { get; set; }
    }
}
