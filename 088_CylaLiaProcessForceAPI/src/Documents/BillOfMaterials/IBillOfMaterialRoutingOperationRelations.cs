/*
 * Declares one row shape in a child collection of bill-of-material routing operations: each row
 * points an operation line at a base line and carries a phantom operation code and a phantom item
 * code.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [AppEngineUDOChildBean(Parent = nameof(IBillOfMaterialRoutingOperations), ObjectCode = "CT_PF_BOM20_CODE")]

    public interface IBillOfMaterialRoutingOperationRelations : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationRelations>
    {
        /// <summary>
        /// Code, LineId, Object and LogInst are row identity and bookkeeping members, all marked
        /// AppEnginePropertyIgnore, unlike the settable U_ fields below.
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
        /// corresponds to CT_PF_BOM20
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_RtgCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM20
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_BaseLine { get; set;}

        /// <summary>
        /// corresponds to CT_PF_BOM20
        /// </summary>
        int U_POprLine { get; set; }

        /// <summary>
        /// The two phantom fields carry no attributes, so they get neither a priority nor a parent
        /// key.
        /// </summary>
        string U_PhantomOprCode { get; set; }
        string U_PhantomItemCode { get; set; }
    }
}
