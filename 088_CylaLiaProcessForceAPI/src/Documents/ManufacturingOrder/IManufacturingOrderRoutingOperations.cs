/*
 * Declares the routing operation rows of a manufacturing order, which the properties,
 * input/output, resources and relations rows name as their parent. Besides the child-bean contract
 * and self-enumeration, it implements IBaseOperationRelation. Its identifying codes are ranked by
 * priority 1 to 5. The order, revision and routing codes are read-only, while the routing
 * operation and operation codes can be set.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR12_CODE")]
    public interface IManufacturingOrderRoutingOperations
        : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperations>, System.Collections.IEnumerable, IBaseOperationRelation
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

        [AppEnginePropertyAttribute(Priority = 1)]
        string U_MorCode { get; }

        [AppEnginePropertyAttribute(Priority = 2)]
        string U_RevCode { get; }

        [AppEnginePropertyAttribute(Priority = 3)]
        string U_RtgCode { get; }

        [AppEnginePropertyAttribute(Priority = 4)]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5)]
        string U_OprCode { get; set; }

        int U_OprSequence { get; set; }

        int U_OprOverlayId { get; set; }

        string U_OprOverlayCode { get; set; }

        double U_OprOverlayQty { get; set; }

        PFOperationStatus U_Status { get; set; }

        int U_BaseLine { get; set; }

        string U_Remarks { get; set; }

        ItemOriginType U_Origin { get; set; }

        /// <summary>
        /// OperationName is the only property ignored here besides the identity columns.
        /// </summary>
        [AppEnginePropertyIgnore]
        string OperationName { get; }

        string U_TestProtocolNo { get; set; }

        YesNoType U_QCActive { get; set; }

        YesNoType U_Rounding { get; set; }

        YesNoType U_ForceExecOrder { get; set; }

        int U_QCTestDocEntry { get; set; }

        DateTime U_OperStartTime { get; }

        DateTime U_OperStartDate { get; }

        DateTime U_OperEndTime { get; }

        DateTime U_OperEndDate { get; }

        TimeSpan U_TotalSeconds { get; }

        /// <summary>
        /// This is a method, not a property, and the interface fixes only that it returns a double,
        /// so the way the quantity is worked out lies in the implementation.
        /// </summary>
        double GetCalucationQuantity();

        /// <summary>
        /// Marked read-only by the attribute, in addition to having no setter.
        /// </summary>
        [AppEnginePropertyReadOnlyAttribute]
        double U_Result { get; }

        #region Related Routing Operations

        /// <summary>
        /// The base order, revision, routing and operation codes are getter-only, while
        /// U_IgnoreYield in the same group can be set.
        /// </summary>
        string U_BaseMorCode { get; }

        string U_BaseRevCode { get; }

        string U_BaseRtgCode { get; }

        int U_BaseRtgOprCode { get; }

        YesNoType U_IgnoreYield { get; set; }

        #endregion Related Routing Operations

        YesNoType U_HasRelations { get; set; }

        OperationRelationType U_RelationType { get; set; }
    }
}
