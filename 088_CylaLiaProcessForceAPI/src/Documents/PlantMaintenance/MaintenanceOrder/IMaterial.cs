namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Enumerators;
    using System.Collections.Generic;

    /// <summary>
    /// Material lines of the order (CT_PF_MTR3_CODE). No parent is declared, so they attach
    /// directly to the header. Name, serial number and UoM are read-only here.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR3_CODE")]
    public interface IMaterial : IUDOChildBean, IEnumerable<IMaterial>
    {
        /// <summary>
        /// The system columns below are excluded from mapping. Row identity therefore comes from
        /// the engine, not from these properties.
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
        /// User-defined field  U_ItemCode
        /// </summary>
        string U_ItemCode { get; set; }

        /// <summary>
        /// User-defined field  U_ItemName
        /// </summary>
        string U_ItemName { get; }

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
        string U_MIName { get; }

        /// <summary>
        /// User-defined field  U_SerialNo
        /// </summary>
        string U_SerialNo { get; }

        /// <summary>
        /// User-defined field  U_EquipmentCard
        /// </summary>
        string U_EquipmentCard { get; set; }

        /// <summary>
        /// User-defined field  U_Quantity
        /// </summary>
        double U_Quantity { get; set; }

        /// <summary>
        /// User-defined field  U_ActualQty
        /// </summary>
        double U_ActualQty { get; set; }

        /// <summary>
        /// User-defined field  U_ResidualQty
        /// </summary>
        double U_ResidualQty { get; set; }

        /// <summary>
        /// User-defined field  U_UoM
        /// </summary>
        string U_UoM { get; }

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

        /// <summary>
        /// User-defined field  U_Locked
        /// </summary>
        YesNoType U_Locked { get; set; }
    }
}
