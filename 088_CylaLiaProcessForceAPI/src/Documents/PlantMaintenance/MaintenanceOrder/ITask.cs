namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Enumerators;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Task lines of the order (CT_PF_MTR1_CODE) attach directly to the header. U_LineNum is the
    /// master key the order's checklist rows point to.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR1_CODE")]
    public interface ITask : IUDOChildBean, IEnumerable<ITask>
    {
        /// <summary>
        /// The system columns are ignored by the mapping. Task identity for child rows is
        /// U_LineNum.
        /// </summary>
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

        /// <summary>
        /// User-defined field  U_LineNum
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int U_LineNum { get; }

        /// <summary>
        /// User-defined field  U_Sequence
        /// </summary>
        int U_Sequence { get; set; }

        /// <summary>
        /// User-defined field  U_TaskCode
        /// </summary>
        string U_TaskCode { get; set; }

        /// <summary>
        /// User-defined field  U_TaskName
        /// </summary>
        string U_TaskName { get; set; }

        /// <summary>
        /// User-defined field  U_Trade
        /// </summary>
        string U_Trade { get; set; }

        /// <summary>
        /// User-defined field  U_EstimatedDuration
        /// </summary>
        TimeSpan U_EstimatedDuration { get; set; }

        /// <summary>
        /// DS_EstimatedDurationString is the text form of U_EstimatedDuration and is not a U_
        /// column.
        /// </summary>
        string DS_EstimatedDurationString { get; set; }

        /// <summary>
        /// User-defined field  U_PeopleRequired
        /// </summary>
        int U_PeopleRequired { get; set; }

        /// <summary>
        /// User-defined field  U_Done
        /// </summary>
        YesNoType U_Done { get; set; }
    }
}
