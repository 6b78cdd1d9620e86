/*
 * Declares the resource rows of a manufacturing order routing operation, with the routing
 * operation interface as parent, their own object code, and enumerable as a sequence of their own
 * type. For each of four phases (queue, setup, run and stock) it exposes a settable time, time
 * cost, fixed cost, variable cost and rate. Read-only totals and start and end dates and times go
 * with them. Planned quantities, schedule dates, resource type and name, and the active flag are
 * getter-only. Actual times and cost, the freeze flag, issue type, project and the U_OcrCode
 * fields can be set.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(Parent = nameof(IManufacturingOrderRoutingOperations), ObjectCode = "CT_PF_MOR16_CODE")]
    public interface IManufacturingOrderRoutingOperationResources
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationResources>, System.Collections.IEnumerable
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

        [AppEnginePropertyAttribute(Priority = 1, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; }

        /// <summary>
        /// Declaration order differs from priority: U_RscCode ranks fourth, after the three parent
        /// keys declared below it, and the getter-only U_RtgOprRscCode ranks fifth.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 4)]
        string U_RscCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 2, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 3, ParentKey = nameof(U_OprCode))]
        string U_OprCode { get; set; }

        [AppEnginePropertyAttribute(Priority = 5)]
        int U_RtgOprRscCode { get; }

        double U_QueueTime { get; set; }

        double U_QTimeCost { get; set; }

        double U_QFixedCost { get; set; }

        double U_QVariableCost { get; set; }

        double U_SetupTime { get; set; }

        double U_STimeCost { get; set; }

        double U_SFixedCost { get; set; }

        double U_SVariableCost { get; set; }

        double U_RunTime { get; set; }

        double U_RTimeCost { get; set; }

        double U_RFixedCost { get; set; }

        double U_RVariableCost { get; set; }

        /// <summary>
        /// Stock-phase costs use the letter L (U_LTimeCost, U_LFixedCost, U_LVariableCost), where
        /// the queue, setup and run phases use Q, S and R.
        /// </summary>
        double U_StockTime { get; set; }

        double U_LTimeCost { get; set; }

        double U_LFixedCost { get; set; }

        double U_LVariableCost { get; set; }

        ResourceType U_RscType { get; }

        string U_MachineCode { get; set; }

        int U_MachineLineNum { get; set; }

        RateType U_RunRate { get; set; }

        RateType U_StockRate { get; set; }

        RateType U_SetupRate { get; set; }

        RateType U_QueueRate { get; set; }

        string U_Remarks { get; set; }

        YesNoType U_HasCycles { get; set; }

        double U_CycleCap { get; set; }

        int U_NrOfResources { get; set; }

        /// <summary>
        /// The overall total and the four phase totals are TimeSpan values with getters only, so
        /// they cannot be assigned through this interface.
        /// </summary>
        System.TimeSpan U_TotalSeconds { get; }

        System.TimeSpan U_RunTotal { get; }

        System.TimeSpan U_SetupTotal { get; }

        System.TimeSpan U_QueueTotal { get; }

        System.TimeSpan U_StockTotal { get; }

        /// <summary>
        /// Each phase keeps its start in separate date and time DateTime values, and its end
        /// follows the same split. The four string properties below are named for a combined start
        /// per phase.
        /// </summary>
        DateTime U_RunStartDate { get; }

        DateTime U_RunStartTime { get; }

        DateTime U_SetupStartDate { get; }

        DateTime U_SetupStartTime { get; }

        DateTime U_QueueStartDate { get; }

        DateTime U_QueueStartTime { get; }

        DateTime U_StockStartDate { get; }

        DateTime U_StockStartTime { get; }

        string RunTimeStartDateStartTime { get; }

        string SetupStartDateStartTime { get; }

        string QueueStartDateStartTime { get; }

        string StockStartDateStartTime { get; }

        DateTime U_RunEndDate { get; }

        DateTime U_RunEndTime { get; }

        DateTime U_SetupEndDate { get; }

        DateTime U_SetupEndTime { get; }

        DateTime U_QueueEndDate { get; }

        DateTime U_QueueEndTime { get; }

        DateTime U_StockEndDate { get; }

        DateTime U_StockEndTime { get; }

        IssueType U_IssueType { get; set; }

        string ResourceName { get; }

        double U_Qty { get; }

        double U_PlannedQty { get; }

        int U_BaseRscLine { get; }

        YesNoType U_Active { get; }

        string U_Project { get; set; }

        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }

        YesNoType U_Freeze { get; set; }

        double U_ActRun { get; set; }

        double U_ActSetup { get; set; }

        double U_ActQueue { get; set; }

        double U_ActStock { get; set; }

        double U_ActCost { get; set; }
    }
}
