using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Resource rows of a routing operation, stored under CT_PF_BOM16_CODE; the resource property
    /// rows hang beneath these.
    /// </summary>
    [AppEngineUDOChildBean(Parent = nameof(IBillOfMaterialRoutingOperations), ObjectCode = "CT_PF_BOM16_CODE")]
    public interface IBillOfMaterialRoutingOperationResources : IUDOChildBean, IEnumerable<IBillOfMaterialRoutingOperationResources>
    {
        /// <summary>
        /// Key columns are excluded from AppEngine property mapping and are only read.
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
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_BomCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_RevCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        [AppEngineProperty(Priority = 2, ParentKey = nameof(U_RtgCode))]
        string U_RtgCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        [AppEngineProperty(Priority = 3, ParentKey = nameof(U_RtgOprCode))]
        int U_RtgOprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        [AppEngineProperty(Priority = 4)]
        string U_OprCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        [AppEngineProperty(Priority = 5)]
        int U_RtgOprRscCode { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        ResourceType U_RscType { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_IsDefault { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_MachineCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        double U_QueueTime { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        double U_SetupTime { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        double U_RunTime { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        double U_StockTime { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        RateType U_RunRate { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        RateType U_StockRate { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        RateType U_SetupRate { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        RateType U_QueueRate { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        [AppEngineProperty(Priority = 6)]
        string U_RscCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        YesNoType U_HasCycles { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        double U_CycleCap { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        int U_NrOfResources { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        IssueType U_IssueType { get; set; }

        /// <summary>
        /// The DS_ values are read-only, and the name implies each matching time converted to
        /// hours.
        /// </summary>
        double DS_QueueTimeInHours { get;}

        double DS_RunTimeInHours { get; }

        double DS_SetupTimeInHours { get; }

        double DS_StockTimeInHours { get; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_Project { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_OcrCode { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_OcrCode2 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_OcrCode3 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_OcrCode4 { get; set; }

        /// <summary>
        /// corresponds to CT_PF_BOM16
        /// </summary>
        string U_OcrCode5 { get; set; }

        /// <summary>
        /// The totals are read-only TimeSpan values; the TimeSpanType attribute governs how they
        /// are mapped.
        /// </summary>
        [TimeSpanType]
        TimeSpan U_QueueTotal { get; }

        [TimeSpanType]
        TimeSpan U_SetupTotal { get; }

        [TimeSpanType]
        TimeSpan U_RunTotal { get; }

        [TimeSpanType]
        TimeSpan U_StockTotal { get; }
    }
}
