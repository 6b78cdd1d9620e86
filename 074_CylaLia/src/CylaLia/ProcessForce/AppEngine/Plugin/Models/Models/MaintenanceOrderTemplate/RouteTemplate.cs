/*
 * Represents one route line of a template and nests its own contained tasks, materials and tools,
 * so a template tree runs from the template to its route templates and then to their children.
 * Most descriptive and classification fields are marked read-only, while the template code, job
 * scope, type, item code, flags, durations, priority and parent reference stay editable. U_LineNum
 * is the key. Clone is shallow, so the copy shares all three child lists.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate
{
    public class RouteTemplate : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        public int? U_Sequence { get; set; }

        public string U_TemplateCode { get; set; }

        public string U_JobScope { get; set; }

        public MaintenanceOrderType? U_MOType { get; set; }

        public string U_MICode { get; set; }

        [ReadOnly(true)]
        public string U_MIName { get; set; }

        [ReadOnly(true)]
        public string U_ProblemCode { get; set; }

        [ReadOnly(true)]
        public string U_MIClassCode { get; set; }

        [ReadOnly(true)]
        public string U_MICategoryCode { get; set; }

        [ReadOnly(true)]
        public string U_MOClassCode { get; set; }

        [ReadOnly(true)]
        public string U_MOCategoryCode { get; set; }

        [ReadOnly(true)]
        public string U_Description { get; set; }

        public YesNoType? U_MIExclude { get; set; }

        public YesNoType? U_Dependent { get; set; }

        /// <summary>
        /// U_HasAdvRelation is a non-nullable YesNoType, so it always holds a value and defaults to
        /// the enum's zero value when unset.
        /// </summary>
        [ReadOnly(true)]
        public YesNoType U_HasAdvRelation { get; set; }

        [ReadOnly(true)]
        public string U_AdvRelationType { get; set; }

        /// <summary>
        /// Durations are nullable TimeSpan values, and null means not set.
        /// </summary>
        public TimeSpan? U_Duration { get; set; }

        public TimeSpan? U_HoursPerDay { get; set; }

        public string U_MOPriority { get; set; }

        public string U_ParentMO { get; set; }

        [Contained]
        public List<RouteTask> RouteTasks { get; set; }

        [Contained]
        public List<RouteMaterial> RouteMaterials { get; set; }

        [Contained]
        public List<RouteTool> RouteTools { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public RouteTemplate Clone()
        {
            return (RouteTemplate)MemberwiseClone();
        }
    }
}
