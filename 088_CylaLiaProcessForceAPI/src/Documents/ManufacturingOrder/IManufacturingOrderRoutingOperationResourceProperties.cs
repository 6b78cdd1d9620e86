/*
 * Declares property rows nested under the resources of a routing operation. The parent named in
 * the attribute is the resources interface, and each row has its own object code and is enumerable
 * as a sequence of its own type.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(Parent = nameof(IManufacturingOrderRoutingOperationResources), ObjectCode = "CT_PF_MOR17_CODE")]
    public interface IManufacturingOrderRoutingOperationResourceProperties
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationResourceProperties>, System.Collections.IEnumerable
    {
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

        string U_MorCode { get; }

        string U_RevCode { get; }

        /// <summary>
        /// Parent keys run U_RtgCode, U_RtgOprCode and U_OprCode at priorities 1 to 3.
        /// U_RtOpRscCode ranks fourth without a parent key, and U_PrpCode fifth. The parent
        /// resources row ranks U_RtgOprRscCode fifth, a differently named property.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = nameof(U_OprCode))]
        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 4)]
        int U_RtOpRscCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5)]
        string U_PrpCode { get; set; }

        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }
    }
}
