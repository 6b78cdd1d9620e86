/*
 * A schedule aggregate keyed by its string Code: header fields with time-based and meter-based
 * flags, interval and warning settings, MI and MO classification and a material list, plus ten
 * contained child lists of serviced MIs, tasks, checklists, route rows, materials and tools. The
 * Contained attribute makes each list an OData containment navigation, so its rows belong to and
 * are addressed through the owning schedule. Both Clone entry points make a single member-wise
 * copy, so a clone holds the same List instances as the original and adding or removing rows in
 * one shows in the other.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class Schedule : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public PMScheduleType? U_PMType { get; set; }
        public string U_PMClassCode { get; set; }
        public string U_Supervisor { get; set; }
        public DateTime? U_DeactivatedDate { get; set; }
        public YesNoType? U_OutOfService { get; set; }
        /// <summary>
        /// U_TimeBased and U_MeterBased are independent nullable flags; nothing here stops both or
        /// neither from being set.
        /// </summary>
        public YesNoType? U_TimeBased { get; set; }
        public YesNoType? U_MeterBased { get; set; }
        public YesNoType? U_Extluding { get; set; }
        public int? U_PerformEvery { get; set; }
        public PerformEveryType? U_PerformEveryType { get; set; }
        public int? U_FreqWarning { get; set; }
        public FrequencyWarningType? U_FreqWarningType { get; set; }
        /// <summary>
        /// Meter settings are nullable doubles, so an unset starting value, interval or warning
        /// stays null rather than 0.
        /// </summary>
        public double? U_StartingValue { get; set; }
        public double? U_MeterInterval { get; set; }
        public double? U_MeterWarning { get; set; }
        public string U_MeterUnit { get; set; }
        public string U_PMScope { get; set; }
        public string U_MIClassCode { get; set; }
        public string U_MICategoryCode { get; set; }
        public string U_MICode { get; set; }
        public string U_MIName { get; set; }
        public string U_MeterType { get; set; }
        public string U_MOTemplate { get; set; }
        public string U_MOClassCode { get; set; }
        public string U_MOCategoryCode { get; set; }
        public string U_MaterialListCode { get; set; }
        public string U_MaterialListName { get; set; }
        public string U_MaterialListClass { get; set; }
        public YesNoType? U_ManualTrigger { get; set; }
        public YesNoType? U_SkipRules { get; set; }
        public string U_Remarks { get; set; }
        /// <summary>
        /// Child lists start null until assigned; code reading them must handle null as well as
        /// empty.
        /// </summary>
        [Contained]
        public List<ServicedMI> ServicedMIs { get; set; }
        [Contained]
        public List<Task> Tasks { get; set; }
        [Contained]
        public List<Checklist> Checklists { get; set; }
        [Contained]
        public List<RouteTemplate> RouteTemplates { get; set; }
        [Contained]
        public List<RouteTask> RouteTasks { get; set; }
        [Contained]
        public List<RouteChecklist> RouteChecklists { get; set; }
        [Contained]
        public List<RouteMaterial> RouteMaterials { get; set; }
        [Contained]
        public List<RouteTool> RouteTools { get; set; }
        [Contained]
        public List<Material> Materials { get; set; }
        [Contained]
        public List<Tool> Tools { get; set; }


        object ICloneable.Clone()
        {
            return (Schedule)base.MemberwiseClone();
        }

        public new Schedule Clone()
        {
            return (Schedule)base.MemberwiseClone();
        }
    }
}
