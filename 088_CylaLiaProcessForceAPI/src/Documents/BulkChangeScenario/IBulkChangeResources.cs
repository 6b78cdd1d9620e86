/*
 * Declares one resource line of a bulk-change scenario as typed properties only, with no
 * behaviour. It is reached through IBulkChangeScenario.Resources. It is both a child bean and an
 * enumerable of its own type, so the object that property returns and each item it yields expose
 * the same members. Get-only members can be read but not assigned through this interface; the
 * settable U_ members hold the line's editable values.
 */
namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    #region Usings

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    using Enumerators;

    using CylaLia.Core.DI.Attributes;
    #endregion

    [AppEngineUDOChildBean()]
    public interface IBulkChangeResources : IUDOChildBean, IEnumerable<IBulkChangeResources>, IEnumerable, IBulkChangeChilds
    {

        #region Properties

        /// <summary>
        /// Code, LineId, Object and LogInst are read-only and all marked AppEnginePropertyIgnore;
        /// the same four read-only members recur in every child row interface in these files.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        int U_BCBaseLineNum { get; set; }
        string U_BCBOMCode { get; set; }
        string U_BCBOMItemCode { get; set; }
        string U_BCBOMRevision { get; set; }
        string U_BCNewRscCode { get; set; }
        string U_BCChangedFields { get; set; }
        string DS_NewRscName { get; }
        /// <summary>
        /// DefaultValueAttribute only records No as metadata and does not assign the property; the
        /// same holds for U_BCIsNew and U_BCToDelete.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCSelected { get; set; }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCIsNew { get; set; }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCToDelete { get; set; }

        string DS_BCOprName { get; }
        string DS_BCRscName { get; }
        int DS_BCOprSequence { get; }
        string DS_BCRtgName { get; }
        string U_RtgCode { get; set; }
        int U_RtgOprCode { get; set; }
        string U_OprCode { get; set; }
        int U_RtgOprRscCode { get;  }
        ResourceType U_RscType { get; }
        string U_IsDefault { get; set; }
        string U_MachineCode { get; set; }
        double U_QueueTime { get; set; }
        double U_SetupTime { get; set; }
        double U_RunTime { get; set; }
        double U_StockTime { get; set; }
        RateType U_RunRate { get; set; }
        RateType U_StockRate { get; set; }
        RateType U_SetupRate { get; set; }
        RateType U_QueueRate { get; set; }
        string U_Remarks { get; set; }

        /// <summary>
        /// This is the only member of this interface with an explicit Priority, set to 6.
        /// </summary>
        [AppEngineProperty(Priority = 6)]
        string U_RscCode { get; set; }
        YesNoType U_HasCycles { get; set; }
        double U_CycleCap { get; set; }
        int U_NrOfResources { get; set; }
        IssueType U_IssueType { get; set; }

        double DS_QueueTimeInHours { get; }
        double DS_RunTimeInHours { get; }
        double DS_SetupTimeInHours { get; }
        double DS_StockTimeInHours { get; }
        string U_Project { get; set; }
        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }

        /// <summary>
        /// The four TimeSpan totals are read-only and tagged TimeSpanType, so a caller cannot write
        /// a total here. They stand apart from the settable double U_*Time values and the read-only
        /// DS_*InHours values.
        /// </summary>
        [TimeSpanType()]
        TimeSpan U_QueueTotal { get; }

        [TimeSpanType()]
        TimeSpan U_SetupTotal { get; }


        [TimeSpanType()] 
        TimeSpan U_RunTotal { get; }

        [TimeSpanType()]
        TimeSpan U_StockTotal { get; }

        #endregion

    }
}
