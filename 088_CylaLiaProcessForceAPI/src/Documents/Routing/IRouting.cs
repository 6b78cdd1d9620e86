/*
 * Describes a routing record and its nested child tables. IRouting holds header fields and exposes
 * five child collections. Operations is tagged with no Parent. Operation properties, operation
 * resources and relations name IRoutingOperations as their parent, and resource properties name
 * IRoutingOperationResources. Child lines point up the tree with ParentKey attributes: U_RtgCode
 * at priority 0, U_RtgOprCode at priority 1, and for resource properties also U_RtgOprRscCode at
 * priority 2. A line thus sits under one routing, one operation and, at the deepest level, one
 * operation resource. DimensionsParams is a string-keyed dictionary of IDimensions.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Enumerators;
using Microsoft.SqlServer.Server;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_Routing", ObjectType = "Routing", TableName = "@CT_PF_ORTG", UDOVersion = "UDO_10")]
    public interface IRouting : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string U_RtgCode { get; set; }

        string U_RtgName { get; set; }

        string U_Remarks { get; set; }

        string U_TechInstructions { get; set; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        string DataSource { get; }

        /// <summary>
        /// Looks up by routing code and returns an int whose meaning is set by the implementing
        /// class.
        /// </summary>
        int GetByRtgCode(string rtgCode);
        /// <summary>
        /// Operations is the only child collection here with a setter; the four below can only be
        /// read from the routing.
        /// </summary>
        IRoutingOperations Operations { get; set; }
        IRoutingOperationProperties OperationProperties { get; }
        IRoutingOperationResources OperationResources { get; }
        IRoutingOperationResourceProperties OperationResourceProperties { get; }
        IRoutingOperationRelations Relations { get; }
        Dictionary<string, IDimensions> DimensionsParams { get; }
    }

    /// <summary>
    /// Operation property lines hang under an operation; these key members carry no ignore
    /// attribute, unlike their counterparts in the other child tables.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RTG2_CODE", Parent = "IRoutingOperations")]
    public interface IRoutingOperationProperties : IUDOChildBean, IEnumerable<IRoutingOperationProperties>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }

        /// <summary>
        /// Links the line to its routing; it is read-only, so the value comes from the parent
        /// rather than the caller.
        /// </summary>
        [AppEngineProperty(Priority = 0, ParentKey = "U_RtgCode")]
        string U_RtgCode { get; }

        [AppEngineProperty(Priority = 1, ParentKey = "U_RtgOprCode")]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// Priority 3 follows 1 with no 2 here; resource property lines use 2 for the
        /// operation-resource key.
        /// </summary>
        [AppEngineProperty(Priority = 3)]
        string U_PrpCode { get; set; }

        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }
    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RTG5_CODE", Parent = "IRoutingOperations")]
    public interface IRoutingOperationRelations : IUDOChildBean, IEnumerable<IRoutingOperationRelations>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }

        /// <summary>
        /// U_BaseLine is tied to the parent key U_LineNum at priority 1; U_POprLine has no
        /// attribute.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_BaseLine { get; set; }
        int U_POprLine { get; set; }
    }

    /// <summary>
    /// Three levels deep: a routing holds operations, an operation holds resources, and each
    /// resource holds these property lines.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RTG4_CODE", Parent = "IRoutingOperationResources")]
    public interface IRoutingOperationResourceProperties : IUDOChildBean, IEnumerable<IRoutingOperationResourceProperties>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEngineProperty(Priority = 0, ParentKey = "U_RtgCode")]
        string U_RtgCode { get; }

        [AppEngineProperty(Priority = 1, ParentKey = "U_RtgOprCode")]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// The third key in the chain, matched to the parent resource line's U_RtgOprRscCode, which
        /// that line declares at priority 2 without a ParentKey.
        /// </summary>
        [AppEngineProperty(Priority = 2, ParentKey = "U_RtgOprRscCode")]
        int U_RtgOprRscCode { get; set; }

        [AppEngineProperty(Priority = 3)]
        string U_PrpCode { get; set; }

        ConditionType U_PrpConType { get; set; }

        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }

    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RTG3_CODE", Parent = "IRoutingOperations")]
    public interface IRoutingOperationResources : IUDOChildBean, IEnumerable<IRoutingOperationResources>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        [AppEngineProperty(Priority = 0, ParentKey = "U_RtgCode")]
        string U_RtgCode { get; }

        [AppEngineProperty(Priority = 1, ParentKey = "U_RtgOprCode")]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// Identifies the resource line within its operation and is the key that resource property
        /// lines point to.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        int U_RtgOprRscCode { get; set; }

        [AppEngineProperty(Priority = 3)]
        string U_RscCode { get; set; }

        string U_IsDefault { get; set; }

        double U_QueueTime { get; set; }

        double U_SetupTime { get; set; }

        double U_RunTime { get; set; }

        double U_StockTime { get; set; }

        /// <summary>
        /// Read-only through AppEnginePropertyReadOnly and has no setter, so callers cannot change
        /// the resource type on the line.
        /// </summary>
        [AppEnginePropertyReadOnly]
        ResourceType U_RscType { get; }

        string U_MachineCode { get; set; }

        RateType U_QueueRate { get; set; }

        RateType U_SetupRate { get; set; }

        RateType U_RunRate { get; set; }

        RateType U_StockRate { get; set; }

        YesNoType U_HasCycles { get; set; }

        /// <summary>
        /// Stands next to U_HasCycles; the two fields together describe cycle-based capacity for
        /// the line.
        /// </summary>
        double U_CycleCap { get; set; }

        IssueType U_IssueType { get; set; }

        string U_Remarks { get; set; }

        string U_Project { get; set; }

        /// <summary>
        /// U_OcrCode through U_OcrCode5 are five parallel code slots, each read and written
        /// separately.
        /// </summary>
        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }
    }

    /// <summary>
    /// The top child table of a routing; besides its own fields it takes the members of
    /// IBaseOperationRelation.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RTG1_CODE")]
    public interface IRoutingOperations : IUDOChildBean, IEnumerable<IRoutingOperations>, Common.RoutingOperationRelations.IBaseOperationRelation
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// Priority 0 with no ParentKey, unlike the lines nested under an operation.
        /// </summary>
        [AppEngineProperty(Priority = 0)]
        string U_RtgCode { get; }

        [AppEngineProperty(Priority = 1)]
        int U_RtgOprCode { get; set; }

        [AppEngineProperty(Priority = 2)]
        string U_OprCode { get; set; }

        int U_OprSequence { get; set; }

        int U_OprOverlayId { get; set; }

        string U_OprOverlayCode { get; set; }

        double U_OprOverlayQty { get; set; }

        string U_Remarks { get; set; }

        string U_TestProtocolNo { get; set; }

        YesNoType U_QCActive { get; set; }

        YesNoType U_Rounding { get; set; }

        YesNoType U_ForceExecOrder { get; set; }

        YesNoType U_HasRelations { get; set; }

        OperationRelationType U_RelationType { get; set; }

        [AppEnginePropertyIgnore]
        string DS_OprName { get; }

        [AppEnginePropertyIgnore]
        string DS_OperationOverlaySequence { get; }

        YesNoType U_IgnoreYield { get; set; }
    }
}
