using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Operation rows of a routing, stored under CT_PF_BOM12_CODE; resources, properties and
    /// relations all name this type as their parent.
    /// </summary>
    [AppEngineUDOChildBean(Parent = nameof(IBillOfMaterialRouting), ObjectCode = "CT_PF_BOM12_CODE")]
    public interface IBillOfMaterialRoutingOperations : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperations>, IBaseOperationRelation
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
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_BomCode { get; }

        /// <summary>
        /// Read-only; the revision comes from the owning bill of materials.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_RevCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        int U_RtgOprCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEngineProperty(Priority = 4)]
        string U_OprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEngineProperty(Priority = 5)]
        int U_OprSequence { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEngineProperty(Priority = 7)]
        int U_OprOverlayId { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        [AppEngineProperty(Priority = 6)]
        string U_OprOverlayCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        double U_OprOverlayQty { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        YesNoType U_IgnoreYield { get; set; }

        /// <summary>
        /// coressponds to CT_PF_BOM12
        /// </summary>
        YesNoType U_HasRelations { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        string U_TestProtocolNo { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        YesNoType U_QCActive { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        YesNoType U_Rounding { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        YesNoType U_ForceExecOrder { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM12
        /// </summary>
        OperationRelationType U_RelationType { get; set; }

        /// <summary>
        /// The phantom fields carry no AppEngine attribute, so they play no part in key priority.
        /// </summary>
        string U_PhantomBOMCode { get; set; }
        YesNoType U_BindPhantom { get; set; }
    }
}
