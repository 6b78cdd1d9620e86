using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Child rows of a routing operation in a bill of materials, stored under object code
    /// CT_PF_BOM13_CODE and enumerable over their sibling rows.
    /// </summary>
    [AppEngineUDOChildBean(Parent = nameof(IBillOfMaterialRoutingOperations), ObjectCode = "CT_PF_BOM13_CODE")]
    public interface IBillOfMaterialRoutingOperationProperties : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationProperties>
    {
        /// <summary>
        /// Key columns below are excluded from AppEngine property mapping, so they are read here
        /// but never set through this interface.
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
        /// coresponds to CT_PF_BOM13
        /// </summary>

        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        /// <summary>
        /// Read-only like U_BomCode; the revision comes from the owning bill of materials rather
        /// than from this row.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        [AppEngineProperty(Priority = 2, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        [AppEngineProperty(Priority = 3, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        [AppEngineProperty(Priority = 4)]
        string U_OprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        [AppEngineProperty(Priority = 5)]
        string U_PrpCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        ConditionType U_PrpConType { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        double U_PrpConValue { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        double U_PrpConValueTo { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        string U_UnitOfMeasure { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        string U_WordCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM13
        /// </summary>
        string U_Remarks { get; set; }
    }
}
