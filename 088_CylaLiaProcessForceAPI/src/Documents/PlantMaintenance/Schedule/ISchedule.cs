/*
 * Declares the schedule header document. Its attribute tags it with object type PMSchedule, object
 * code CT_PF_PMSchedule and table @CT_PF_OPMS, and Code is the master key. Header fields cover the
 * schedule type, frequency, meter values, and MI, order and material list references. Ten
 * child-line properties are each typed as a line interface that is also enumerable over itself.
 * Three methods complete the contract, and their work is not defined here.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    [AppEngineUDOBean(ObjectType = "PMSchedule", ObjectCode = "CT_PF_PMSchedule", TableName = "@CT_PF_OPMS")]
    public interface ISchedule : IUDOBean
    {
        #region properties
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }

        PMScheduleType U_PMType { get; set; }
        string U_PMClassCode { get; set; }
        string U_Supervisor { get; set; }

        DateTime U_DeactivatedDate { get; set; }
        YesNoType U_OutOfService { get; set; }


        /// <summary>
        /// Time-based and meter-based are two independent YesNoType flags, so the types allow both
        /// to be Yes at once. U_Extluding is a third flag beside them.
        /// </summary>
        YesNoType U_TimeBased { get; set; }
        YesNoType U_MeterBased { get; set; }
        YesNoType U_Extluding { get; set; }

        int U_PerformEvery { get; set; }

        PerformEveryType U_PerformEveryType { get; set; }

        int U_FreqWarning { get; set; }

        FrequencyWarningType U_FreqWarningType  { get; set; }   

        double U_StartingValue { get; set; }
        double U_MeterInterval { get; set; }
        double U_MeterWarning { get; set; }

        string U_MeterUnit { get; set; }
        string U_PMScope { get; set; }
        string U_MIClassCode { get; set; }
        string U_MICategoryCode { get; set; }
        string U_MICode { get; set; }
        string U_MIName { get; set; }
        string U_MeterType { get; set; }
        string U_MOTemplate { get; set; }
        string U_MOClassCode { get; set; }
        string U_MOCategoryCode { get; set; }
        

        string U_MaterialListCode { get; set; }
        string U_MaterialListName { get; set; }
        string U_MaterialListClass { get; set; }

        YesNoType U_ManualTrigger { get; set; }
        YesNoType U_SkipRules { get; set; }

        string U_Remarks { get; set; }



        IServicedMI ServicedMIs { get; set; }
        ITask Tasks { get; set; }
        IChecklist Checklists { get; set; }
        IRouteTemplate RouteTemplates { get; set; }
        IRouteTask RouteTasks { get; set; }
        IRouteChecklist RouteChecklists { get; set; }
        IRouteMaterial RouteMaterials { get; set; }
        IRouteTool RouteTools { get; set; }
        IMaterial Materials { get; set; }
        ITool Tools { get; set; }
        /// <summary>
        /// Attachments is the only child property marked AppEnginePropertyIgnore, and the ten line
        /// properties above it carry no attribute.
        /// </summary>
        [AppEnginePropertyIgnore()]
        IAttachment Attachments { get; set; }


        #endregion
        void CheckFrequencyWarningConstraints();
        void CheckMeterWarningConstraints();
        /// <summary>
        /// The parameter name taskLineNummber keeps its spelling, and callers that pass named
        /// arguments must match it exactly.
        /// </summary>
        void CreateChecklistFromTaskTemplate(string taskCode, int taskLineNummber);
    }
}
