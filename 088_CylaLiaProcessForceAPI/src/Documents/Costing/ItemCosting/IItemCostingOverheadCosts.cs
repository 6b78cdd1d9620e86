/*
 * Declares one overhead cost line of an item costing and the sequence of such lines. For each
 * U_WhsCode it records an overhead type code and name, type and subtype enum values, and a value.
 */
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ITC6")]
    public interface IItemCostingOverheadCosts : IUDOChildBean, IEnumerable<IItemCostingOverheadCosts>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_WhsCode { get; set; }

        string U_OverheadTypeCode { get; set; }
        string U_OverheadTypeName { get; set; }

        /// <summary>
        /// OverheadType and OverheadSubtype resolve to the enums in this ItemCosting namespace, not
        /// to the ResourceCosting enums of the same names.
        /// </summary>
        OverheadType U_OverheadType { get; set; }
        OverheadSubtype U_OverheadSubtype { get; set; }


        double U_Value { get; set; }

        [AppEnginePropertyIgnore]
        bool DS_IsRowFilled { get; }

    }
}
