namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Enumerators;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Route task rows (CT_PF_MTR9_CODE). Each is the child of a route order line, and route
    /// checklists in turn point to it through its own U_LineNum.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR9_CODE", Parent = nameof(IRouteMaintenanceOrder))]
    public interface IRouteTask : IUDOChildBean, IEnumerable<IRouteTask>
    {
        /// <summary>
        /// The system columns are ignored by the mapping.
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
        /// The parent link to the route order line is applied first because of Priority 1. This
        /// type has its own master key, U_LineNum, as well as this parent key.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_MainOrderLineNo { get; set; }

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
        /// User-defined field  U_PeopleRequired
        /// </summary>
        int U_PeopleRequired { get; set; }

        /// <summary>
        /// User-defined field  U_Done
        /// </summary>
        YesNoType U_Done { get; set; }
    }
}
