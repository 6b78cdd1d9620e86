/*
 * Declares property rows one level lower, under the input and output rows of a routing operation.
 * They have their own object code and are enumerable as a sequence of their own type.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(Parent = nameof(IManufacturingOrderRoutingOperationInputOutput), ObjectCode = "CT_PF_MOR15_CODE")]
    public interface IManufacturingOrderRoutingOperationInputOutputProperties
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationInputOutputProperties>, System.Collections.IEnumerable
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
        /// The parent-key chain is one step longer than on the input and output rows. U_IOOprCode,
        /// at priority 4, is also a parent key here and matches the property ranked fourth on the
        /// parent row, and U_PrpCode ranks fifth.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = nameof(U_OprCode))]
        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 4, ParentKey = nameof(U_IOOprCode))]
        int U_IOOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5)]
        string U_PrpCode { get; set; }

        /// <summary>
        /// The condition type, value and upper value are separate settable fields, each assigned on
        /// its own.
        /// </summary>
        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }
    }
}
