namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using Core;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
    using Enumerators;
    using System;

    [AppEngineUDOBean(ObjectType = "MaintenanceOrder", ObjectCode = "CT_PF_MainOrder", TableName = "@CT_PF_OMTR", Ignore = false)]
    public interface IMaintenanceOrder : IUDOBean, IDisposable
    {
        /// <summary>
        /// Gets the document entry.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry { get; }

        /// <summary>
        /// Gets or sets the number of the document.
        /// </summary>
        /// <value>
        /// The number of the document.
        /// </value>
        int DocNum { get; set; }

        /// <summary>
        /// Gets the period.
        /// </summary>
        /// <value>
        /// The period.
        /// </value>
        int Period { get; }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        int Instance { get; }

        /// <summary>
        /// Series is settable while DocNum sits beside it. The two together identify the document
        /// number the user sees. DocEntry is the key the integration layer uses.
        /// </summary>
        int Series { get; set; }
        /// <summary>
        /// Gets the handwrtten.
        /// </summary>
        /// <value>
        /// The handwrtten.
        /// </value>
        string Handwrtten { get; }
        /// <summary>
        /// Gets the canceled.
        /// </summary>
        /// <value>
        /// The canceled.
        /// </value>
        string Canceled { get; }
        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <value>
        /// The object.
        /// </value>
        string Object { get; }
        /// <summary>
        /// Gets the log inst.
        /// </summary>
        /// <value>
        /// The log inst.
        /// </value>
        int LogInst { get; }
        /// <summary>
        /// Gets the user sign.
        /// </summary>
        /// <value>
        /// The user sign.
        /// </value>
        int UserSign { get; }
        /// <summary>
        /// Gets the transfered.
        /// </summary>
        /// <value>
        /// The transfered.
        /// </value>
        string Transfered { get; }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        string Status { get; }
        /// <summary>
        /// Gets the create date.
        /// </summary>
        /// <value>
        /// The create date.
        /// </value>
        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        /// <summary>
        /// Gets the create time.
        /// </summary>
        /// <value>
        /// The create time.
        /// </value>
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        /// <summary>
        /// Gets the update date.
        /// </summary>
        /// <value>
        /// The update date.
        /// </value>
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        /// <summary>
        /// Gets the update time.
        /// </summary>
        /// <value>
        /// The update time.
        /// </value>
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// <summary>
        /// User-defined field  U_TemplateMO
        /// </summary>
        [AppEngineProperty(Priority = 1)]
        string U_TemplateMO { get; set; }

        /// <summary>
        /// User-defined field  U_MIClassCode
        /// </summary>        
        [AppEngineProperty(Priority = 2)]
        string U_MIClassCode { get; set; }

        /// <summary>
        /// User-defined field  U_MICategoryCode
        /// </summary>        
        [AppEngineProperty(Priority = 3)]
        string U_MICategoryCode { get; set; }

        /// <summary>
        /// User-defined field  U_MICode
        /// </summary>        
        [AppEngineProperty(Priority = 4)]
        string U_MICode { get; set; }

        /// <summary>
        /// User-defined field  U_MIName
        /// </summary>
        string U_MIName { get; set; }

        /// <summary>
        /// U_ProblemCode has the same Priority 4 as U_MICode. The order between these two equal
        /// priorities is whatever the attribute reader decides, so give it a distinct value if one
        /// must be applied before the other.
        /// </summary>
        [AppEngineProperty(Priority = 4)]
        string U_ProblemCode { get; set; }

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
        /// User-defined field  U_MOStatus
        /// </summary>
        MaintenanceOrderStatus U_MOStatus { get; set; }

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
        /// User-defined field  U_SchStartDate
        /// </summary>
        DateTime U_SchStartDate { get; set; }

        /// <summary>
        /// User-defined field  U_SchEndDate
        /// </summary>
        DateTime U_SchEndDate { get; set; }

        /// <summary>
        /// User-defined field  U_SchStartTime
        /// </summary>
        DateTime U_SchStartTime { get; set; }

        /// <summary>
        /// User-defined field  U_SchEndTime
        /// </summary>
        DateTime U_SchEndTime { get; set; }

        /// <summary>
        /// User-defined field  U_MILocation
        /// </summary>
        string U_MILocation { get; set; }

        /// <summary>
        /// User-defined field  U_SourceMO
        /// </summary>
        string U_SourceMO { get; set; }

        /// <summary>
        /// User-defined field  U_Dependence
        /// </summary>
        string U_Dependence { get; set; }

        /// <summary>
        /// User-defined field  U_PMSchedule
        /// </summary>
        string U_PMSchedule { get; }

        /// <summary>
        /// User-defined field  U_PmSchType
        /// </summary>
        PMScheduleType U_PmSchType { get; }

        /// <summary>
        /// User-defined field  U_PmSchLineId
        /// </summary>
        int U_PmSchLineId { get; }

        /// <summary>
        /// User-defined field  U_PmSchTriggerDate
        /// </summary>
        DateTime U_PmSchTriggerDate { get; }

        /// <summary>
        /// User-defined field  U_PmSchTriggerTime
        /// </summary>
        DateTime U_PmSchTriggerTime { get; }

        /// <summary>
        /// User-defined field  U_PmSchRequiredDate
        /// </summary>
        DateTime U_PmSchRequiredDate { get; }

        /// <summary>
        /// User-defined field  U_PmSchRequiredTime
        /// </summary>
        DateTime U_PmSchRequiredTime { get; }

        /// <summary>
        /// User-defined field  U_PmSchTriggerValue
        /// </summary>
        double U_PmSchTriggerValue { get; }

        /// <summary>
        /// User-defined field  U_PmSchRequiredValue
        /// </summary>
        double U_PmSchRequiredValue { get; }

        /// <summary>
        /// User-defined field  U_PmSchEMType
        /// </summary>
        string U_PmSchEMType { get; }

        /// <summary>
        /// User-defined field  U_PmSchMeterUnit
        /// </summary>
        string U_PmSchMeterUnit { get; }

        /// <summary>
        /// User-defined field  U_PmSchTimeBased
        /// </summary>
        YesNoType U_PmSchTimeBased { get; }

        /// <summary>
        /// User-defined field  U_PmSchMeterBased
        /// </summary>
        YesNoType U_PmSchMeterBased { get; }

        /// <summary>
        /// User-defined field  U_PmSchExclude
        /// </summary>
        YesNoType U_PmSchExclude { get; }

        /// <summary>
        /// User-defined field  U_PmSchTriggeredBy
        /// </summary>
        PMTriggeredBy U_PmSchTriggeredBy { get; }

        /// <summary>
        /// User-defined field  U_SourceMOR
        /// </summary>
        string U_SourceMOR { get; set; }

        /// <summary>
        /// User-defined field  U_Downtime
        /// </summary>
        string U_Downtime { get; set; }

        /// <summary>
        /// User-defined field  U_Warranty
        /// </summary>
        YesNoType U_Warranty { get; set; }

        /// <summary>
        /// User-defined field  U_CreatedBy
        /// </summary>
        string U_CreatedBy { get; set; }

        /// <summary>
        /// User-defined field  U_ReportedBy
        /// </summary>
        string U_ReportedBy { get; set; }

        /// <summary>
        /// User-defined field  U_ReportDate
        /// </summary>
        DateTime U_ReportDate { get; set; }

        /// <summary>
        /// User-defined field  U_ReportTime
        /// </summary>
        DateTime U_ReportTime { get; set; }

        /// <summary>
        /// User-defined field  U_AssignedBy
        /// </summary>
        string U_AssignedBy { get; set; }

        /// <summary>
        /// User-defined field  U_AssignedTo
        /// </summary>
        string U_AssignedTo { get; set; }

        /// <summary>
        /// User-defined field  U_StatusDate
        /// </summary>
        DateTime U_StatusDate { get; set; }

        /// <summary>
        /// User-defined field  U_StatusTime
        /// </summary>
        DateTime U_StatusTime { get; set; }

        /// <summary>
        /// User-defined field  U_ClosingDate
        /// </summary>
        DateTime U_ClosingDate { get; set; }

        /// <summary>
        /// User-defined field  U_ClosingTime
        /// </summary>
        DateTime U_ClosingTime { get; set; }

        /// <summary>
        /// User-defined field  U_FinishingDate
        /// </summary>
        DateTime U_FinishingDate { get; set; }

        /// <summary>
        /// User-defined field  U_FinishingTime
        /// </summary>
        DateTime U_FinishingTime { get; set; }

        /// <summary>
        /// User-defined field  U_CancelingDate
        /// </summary>
        DateTime U_CancelingDate { get; set; }

        /// <summary>
        /// User-defined field  U_CancelingTime
        /// </summary>
        DateTime U_CancelingTime { get; set; }

        /// <summary>
        /// User-defined field  U_TestingDate
        /// </summary>
        DateTime U_TestingDate { get; set; }

        /// <summary>
        /// User-defined field  U_TestingTime
        /// </summary>
        DateTime U_TestingTime { get; set; }

        /// <summary>
        /// User-defined field  U_Memo
        /// </summary>
        string U_Memo { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListCode
        /// </summary>
        string U_MaterialListCode { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListName
        /// </summary>
        string U_MaterialListName { get; set; }

        /// <summary>
        /// User-defined field  U_MaterialListClass
        /// </summary>
        string U_MaterialListClass { get; set; }

        /// <summary>
        /// User-defined field  U_Remarks
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        /// User-defined field  U_ClosingProblemCode
        /// </summary>
        string U_ClosingProblemCode { get; set; }

        /// <summary>
        /// User-defined field  U_FailureCode
        /// </summary>
        string U_FailureCode { get; set; }

        /// <summary>
        /// User-defined field  U_CauseCode
        /// </summary>
        string U_CauseCode { get; set; }

        /// <summary>
        /// User-defined field  U_ActionCode
        /// </summary>
        string U_ActionCode { get; set; }

        /// <summary>
        /// User-defined field  U_ClosingRemarks
        /// </summary>
        string U_ClosingRemarks { get; set; }

        /// <summary>
        /// User-defined field  U_CloseDate
        /// </summary>
        DateTime U_CloseDate { get; set; }

        /// <summary>
        /// User-defined field  U_CloseTime
        /// </summary>
        DateTime U_CloseTime { get; set; }

        /// <summary>
        /// User-defined field  U_FinancialProject
        /// </summary>
        string U_FinancialProject { get; set; }

        /// <summary>
        /// User-defined field  U_Dimension1
        /// </summary>
        string U_Dimension1 { get; set; }

        /// <summary>
        /// User-defined field  U_Dimension2
        /// </summary>
        string U_Dimension2 { get; set; }

        /// <summary>
        /// User-defined field  U_Dimension3
        /// </summary>
        string U_Dimension3 { get; set; }

        /// <summary>
        /// User-defined field  U_Dimension4
        /// </summary>
        string U_Dimension4 { get; set; }

        /// <summary>
        /// User-defined field  U_Dimension5
        /// </summary>
        string U_Dimension5 { get; set; }

        /// <summary>
        /// DB_DocEntry is read-only and separate from DocEntry. It has no mapping attribute, so it
        /// is kept apart from the master key.
        /// </summary>
        int DB_DocEntry { get; }

        /// <summary>
        /// DS_ properties carry no user-defined column name. They hold display or helper values
        /// such as source document series and numbers, not the U_ fields.
        /// </summary>
        string DS_SourceMaintenanceDocSeries { get; set; }

        string DS_SourceMaintenanceDocNum { get; set; }

        string DS_SourceManufacturingDocSeries { get; set; }

        string DS_SourceManufacturingDocNum { get; set; }

        string DS_ParentMiCode { get; set; }

        string DS_ParentMiName { get; set; }

        /// <summary>
        /// DS_DurationString and DS_HoursPerDayString are text forms that sit beside the TimeSpan
        /// fields U_Duration and U_HoursPerDay. If you change one form, keep the other consistent
        /// with it.
        /// </summary>
        string DS_DurationString { get; set; }

        string DS_HoursPerDayString { get; set; }
        /// <summary>
        /// DS_PMScheduleLineCode is settable, unlike the read-only U_PmSch fields above it. Those
        /// schedule fields can only be read through this interface.
        /// </summary>
        string DS_PMScheduleLineCode { get; set; }

        /// <summary>
        /// Task lines (CT_PF_MTR1_CODE). Each property exposes one child collection, and the
        /// interface type is itself enumerable over its rows.
        /// </summary>
        ITask Tasks { get; set; }

        /// <summary>
        /// Checklist rows use the template's IChecklist type, which names ITask as its parent
        /// through U_TaskLineNum.
        /// </summary>
        IChecklist Checklists { get; set; }

        IMaterial Materials { get; set; }

        ITool Tools { get; set; }

        IAttachment Attachments { get; set; }

        /// <summary>
        /// Activities is excluded from the mapping, so the integration layer does not save it with
        /// the order.
        /// </summary>
        [AppEnginePropertyIgnore]
        IActivity Activities { get; set; }

        IDocument Documents { get; set; }

        /// <summary>
        /// Route order lines (CT_PF_MTR8_CODE) are keyed by U_LineNum. Route tasks, materials and
        /// tools name this type as their parent.
        /// </summary>
        IRouteMaintenanceOrder RouteMaintenanceOrders { get; set; }

        IRouteTask RouteTasks { get; set; }

        /// <summary>
        /// Route checklists name IRouteTask as their parent, which makes them grandchildren of the
        /// route order lines.
        /// </summary>
        IRouteChecklist RouteChecklists { get; set; }

        IRouteMaterial RouteMaterials { get; set; }

        IRouteTool RouteTools { get; set; }

    }
}
