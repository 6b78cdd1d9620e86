/*
 * Declares the input and output item rows nested under a manufacturing order routing operation.
 * The attribute names the routing operation interface as parent and gives this row its own object
 * code, and rows are enumerable as a sequence of their own type.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(Parent = nameof(IManufacturingOrderRoutingOperations), ObjectCode = "CT_PF_MOR14_CODE")]
    public interface IManufacturingOrderRoutingOperationInputOutput
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationInputOutput>, System.Collections.IEnumerable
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
        /// Priorities 1 to 3 each name a ParentKey equal to the property itself, so U_RtgCode,
        /// U_RtgOprCode and U_OprCode are the parent keys. U_IOOprCode (4) and U_ItemCode (5) rank
        /// next without a parent key.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = nameof(U_OprCode))]
        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 4)]
        int U_IOOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5)]
        string U_ItemCode { get; set; }

        ItemDirection U_Direction { get; set; }

        ManufacturingComponentType U_ItemType { get; set; }

        int U_BaseLine { get; set; }

        YesNoType U_InTimeCalc { get; set; }

        double U_Quantity { get; set; }

        double U_Ratio { get; set; }

    }
}
