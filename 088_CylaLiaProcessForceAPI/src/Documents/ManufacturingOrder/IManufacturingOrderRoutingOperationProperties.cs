/*
 * Declares property rows attached directly to a manufacturing order routing operation. They have
 * their own object code, the routing operation interface as parent, and are enumerable as a
 * sequence of their own type. Their fields match the input and output property rows, except that
 * there is no U_IOOprCode.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(Parent = nameof(IManufacturingOrderRoutingOperations), ObjectCode = "CT_PF_MOR13_CODE")]
    public interface IManufacturingOrderRoutingOperationProperties
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationProperties>, System.Collections.IEnumerable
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
        /// U_RtgCode, U_RtgOprCode and U_OprCode are the parent keys at priorities 1 to 3, the same
        /// three the routing operation row ranks third to fifth. U_PrpCode ranks fourth.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = nameof(U_OprCode))]
        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 4)]
        string U_PrpCode { get; set; }

        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }
    }
}
