namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Enumerators;
    using System.Collections.Generic;

    /// <summary>
    /// Route material rows (CT_PF_MTR11_CODE) belong to a route maintenance order line.
    /// U_MainOrderLineNo stores that line's U_LineNum.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR11_CODE", Parent = nameof(IRouteMaintenanceOrder))]
    public interface IRouteMaterial : IUDOChildBean, IEnumerable<IRouteMaterial>
    {
        /// <summary>
        /// The system columns are excluded from mapping. The parent link is U_MainOrderLineNo.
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
        /// Priority 1 puts the parent link first, so the row is attached to its route order line
        /// before its other fields are set. The value must match an existing parent U_LineNum.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_MainOrderLineNo { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListCode
        /// </summary>
        string U_MaterialListCode { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListDesc
        /// </summary>
        string U_MaterialListDesc { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListClass
        /// </summary>
        string U_MaterialListClass { get; set; }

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
        /// User-defined field  U_Safety
        /// </summary>
        YesNoType U_Safety { get; set; }

    }
}
