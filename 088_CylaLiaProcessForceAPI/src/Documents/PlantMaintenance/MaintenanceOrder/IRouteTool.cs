namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Enumerators;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Route tool rows (CT_PF_MTR12_CODE) are children of a route order line, linked through
    /// U_MainOrderLineNo.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR12_CODE", Parent = nameof(IRouteMaintenanceOrder))]
    public interface IRouteTool : IUDOChildBean, IEnumerable<IRouteTool>
    {
        /// <summary>
        /// The system columns are excluded from mapping.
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
        /// Carries the parent route order line's U_LineNum value, and is applied first because of
        /// Priority 1.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_MainOrderLineNo { get; set; }

        /// <summary>
        /// User-defined field  U_ItemCode
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        /// User-defined field  U_ItemName
        /// </summary>
        string U_ItemName { get; set; }

        /// <summary>
        /// User-defined field  U_RevisionCode
        /// </summary>
        string U_RevisionCode { get; set; }

        /// <summary>
        /// User-defined field  U_MICode
        /// </summary>
        string U_MICode { get; set; }

        /// <summary>
        /// User-defined field  U_MIName
        /// </summary>
        string U_MIName { get; set; }

        /// <summary>
        /// User-defined field  U_SerialNo
        /// </summary>
        string U_SerialNo { get; set; }

        /// <summary>
        /// User-defined field  U_EquipmentCard
        /// </summary>
        string U_EquipmentCard { get; set; }

        /// <summary>
        /// User-defined field  U_Description
        /// </summary>
        string U_Description { get; set; }

        /// <summary>
        /// User-defined field  U_Quantity
        /// </summary>
        double U_Quantity { get; set; }

        /// <summary>
        /// User-defined field  U_UoM
        /// </summary>
        string U_UoM { get; set; }

        /// <summary>
        /// User-defined field  U_WhsCode
        /// </summary>
        string U_WhsCode { get; set; }

        /// <summary>
        /// User-defined field  U_IssueType
        /// </summary>
        string U_IssueType { get; set; }

        /// <summary>
        /// User-defined field  U_Hours
        /// </summary>
        double U_Hours { get; set; }

        /// <summary>
        /// User-defined field  U_TotalHours
        /// </summary>
        double U_TotalHours { get; set; }

        /// <summary>
        /// User-defined field  U_MO
        /// </summary>
        string U_MO { get; set; }

        /// <summary>
        /// User-defined field  U_Duration
        /// </summary>
        TimeSpan U_Duration { get; set; }

        /// <summary>
        /// User-defined field  U_Safety
        /// </summary>
        YesNoType U_Safety { get; set; }
    }
}
