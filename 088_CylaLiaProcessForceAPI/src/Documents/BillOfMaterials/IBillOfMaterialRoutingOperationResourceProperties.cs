using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Property rows of a single resource inside a routing operation, stored under
    /// CT_PF_BOM17_CODE; the parent is the resource row, not the operation.
    /// </summary>
    [AppEngineUDOChildBean(Parent = nameof(IBillOfMaterialRoutingOperationResources), ObjectCode = "CT_PF_BOM17_CODE")]
    public interface IBillOfMaterialRoutingOperationResourceProperties : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationResourceProperties>
    {
        /// <summary>
        /// Key columns are excluded from AppEngine property mapping and are only read.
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
        /// corresponds to CT_PF_BOM17
        /// </summary>
        
        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        /// <summary>
        /// Read-only; the revision comes from the owning bill of materials.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        [AppEngineProperty(Priority = 2, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        string U_OprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        [AppEngineProperty(Priority = 4, ParentKey = "U_RtgOprRscCode")]
        int U_RtOpRscCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        [AppEngineProperty(Priority = 6)]
        string U_PrpCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        ConditionType U_PrpConType { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        double U_PrpConValue { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        double U_PrpConValueTo { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        string U_UnitOfMeasure { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        string U_WordCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM17
        /// </summary>
        string U_Remarks { get; set; }
    }
}
