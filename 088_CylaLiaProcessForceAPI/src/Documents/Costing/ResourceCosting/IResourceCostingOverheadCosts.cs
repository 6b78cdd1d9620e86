/*
 * Declares one overhead line of a resource costing and the sequence of such lines. It matches the
 * item costing overhead line, except that it carries U_ResourceTimeType where that one has
 * U_WhsCode.
 */
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RCT2")]
    public interface IResourceCostingOverheadCosts : IUDOChildBean, IEnumerable<IResourceCostingOverheadCosts>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        ResourceTimeType U_ResourceTimeType { get; set; }

        string U_OverheadTypeCode { get; set; }
        string U_OverheadTypeName { get; set; }

        /// <summary>
        /// These resolve to the ResourceCosting enums in this namespace, not to the ItemCosting
        /// ones.
        /// </summary>
        OverheadType U_OverheadType { get; set; }
        OverheadSubtype U_OverheadSubtype { get; set; }


        double U_Value { get; set; }

        [AppEnginePropertyIgnore]
        bool DS_IsRowFilled { get; }

    }
}
