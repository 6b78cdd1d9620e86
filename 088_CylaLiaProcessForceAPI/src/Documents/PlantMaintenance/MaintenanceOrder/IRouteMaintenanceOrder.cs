namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using Documents.PlantMaintenance.Common;
    using Enumerators;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Route maintenance order lines (CT_PF_MTR8_CODE) attach to the header. Their U_LineNum is the
    /// key that route tasks, materials and tools refer to.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR8_CODE")]
    public interface IRouteMaintenanceOrder : IUDOChildBean, IEnumerable<IRouteMaintenanceOrder>
    {

        /// <summary>
        /// The system columns are ignored by the mapping. Child rows find this line through
        /// U_LineNum, not LineId.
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
        /// User-defined field  U_Code
        /// </summary>
        string U_Code { get; set; }

        /// <summary>
        /// User-defined field  U_MICode
        /// </summary>
        string U_MICode { get; set; }

        /// <summary>
        /// User-defined field  U_MIName
        /// </summary>
        string U_MIName { get; set; }

        /// <summary>
        /// User-defined field  U_ProblemCode
        /// </summary>
        string U_ProblemCode { get; set; }

        /// <summary>
        /// User-defined field  U_MIClassCode
        /// </summary>
        string U_MIClassCode { get; set; }

        /// <summary>
        /// User-defined field  U_MICategoryCode
        /// </summary>
        string U_MICategoryCode { get; set; }

        /// <summary>
        /// User-defined field  U_MI
        /// </summary>
        YesNoType U_MI { get; set; }

        /// <summary>
        /// User-defined field  U_MODoc
        /// </summary>
        string U_MODoc { get; set; }

        /// <summary>
        /// User-defined field  U_MIExclude
        /// </summary>
        YesNoType U_MIExclude { get; set; }

        /// <summary>
        /// User-defined field  U_MODependent
        /// </summary>
        YesNoType U_MODependent { get; set; }

        /// <summary>
        /// User-defined field  U_JobScope
        /// </summary>
        string U_JobScope { get; set; }

        /// <summary>
        /// User-defined field  U_MOType
        /// </summary>
        MaintenanceOrderType U_MOType { get; set; }

        /// <summary>
        /// User-defined field  U_HasAdvRelation
        /// </summary>
        YesNoType U_HasAdvRelation { get; set; }

        /// <summary>
        /// User-defined field  U_AdvRelationType
        /// </summary>
        string U_AdvRelationType { get; set; }

        /// <summary>
        /// User-defined field  U_MOPriority
        /// </summary>
        string U_MOPriority { get; set; }

        /// <summary>
        /// User-defined field  U_MOClassCode
        /// </summary>
        string U_MOClassCode { get; set; }

        /// <summary>
        /// User-defined field  U_MOCategoryCode
        /// </summary>
        string U_MOCategoryCode { get; set; }

        /// <summary>
        /// User-defined field  U_Duration
        /// </summary>
        TimeSpan U_Duration { get; set; }

        /// <summary>
        /// User-defined field  U_HoursPerDay
        /// </summary>
        TimeSpan U_HoursPerDay { get; set; }

        /// <summary>
        /// User-defined field  U_Remaining
        /// </summary>
        string U_Remaining { get; set; }

        /// <summary>
        /// User-defined field  U_Warranty
        /// </summary>
        YesNoType U_Warranty { get; set; }

        /// <summary>
        /// User-defined field  U_Complete
        /// </summary>
        YesNoType U_Complete { get; set; }

        /// <summary>
        /// User-defined field  U_StartDate
        /// </summary>
        DateTime U_StartDate { get; set; }

        /// <summary>
        /// User-defined field  U_StartTime
        /// </summary>
        DateTime U_StartTime { get; set; }

        /// <summary>
        /// User-defined field  U_EndDate
        /// </summary>
        DateTime U_EndDate { get; set; }

        /// <summary>
        /// User-defined field  U_EndTime
        /// </summary>
        DateTime U_EndTime { get; set; }

        /// <summary>
        /// User-defined field  U_Percent
        /// </summary>
        double U_Percent { get; set; }

        /// <summary>
        /// User-defined field  U_Dependent
        /// </summary>
        YesNoType U_Dependent { get; set; }

        /// <summary>
        /// User-defined field  U_Source
        /// </summary>
        string U_Source { get; set; }

        /// <summary>
        /// User-defined field  U_Dependence
        /// </summary>
        string U_Dependence { get; set; }

        /// <summary>
        /// User-defined field  U_Branch
        /// </summary>
        string U_Branch { get; set; }

        /// <summary>
        /// User-defined field  U_MO
        /// </summary>
        string U_MO { get; set; }

        /// <summary>
        /// User-defined field  U_Print
        /// </summary>
        YesNoType U_Print { get; set; }

        /// <summary>
        /// Text forms of U_Duration and U_HoursPerDay. They mirror the header's DS_ pair.
        /// </summary>
        string DS_DurationString { get; set; }

        string DS_HoursPerDayString { get; set; }

        /// <summary>
        /// Updates the line document number.
        /// </summary>
        /// <param name="parentDocEntry">The parent document entry.</param>
        /// <param name="lineDocEntry">The line document entry.</param>
        /// <param name="lineDocNum">The line document number.</param>
        /// <returns></returns>
        bool UpdateLineDocumentNumber(int parentDocEntry, int lineDocEntry, int lineDocNum);

    }
}
