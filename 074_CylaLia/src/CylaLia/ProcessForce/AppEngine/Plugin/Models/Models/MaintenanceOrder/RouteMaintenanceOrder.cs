/*
 * Describes one order line inside a route, with scheduling fields, status flags typed as
 * YesNoType, and three child collections for tasks, materials and tools. The collections are
 * marked Contained, so in the OData model built from these types the children are reached through
 * this entity rather than as entity sets of their own. Clone is shallow: the copy shares the same
 * RouteTasks, RouteMaterials and RouteTools list objects, so adding to or removing from a list
 * through the copy also changes the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class RouteMaintenanceOrder : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// U_LineNum is the key and carries ReadOnlyAttribute, which marks it read-only in metadata
        /// but does not stop C# code from setting it.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        public int? U_Sequence { get; set; }

        public string U_Code { get; set; }

        public string U_MICode { get; set; }

        public string U_MIName { get; set; }

        public string U_ProblemCode { get; set; }

        public string U_MIClassCode { get; set; }

        public string U_MICategoryCode { get; set; }

        public YesNoType? U_MI { get; set; }

        public string U_MODoc { get; set; }

        public YesNoType? U_MIExclude { get; set; }

        public YesNoType? U_MODependent { get; set; }

        public string U_JobScope { get; set; }

        public MaintenanceOrderType? U_MOType { get; set; }

        public YesNoType? U_HasAdvRelation { get; set; }

        public string U_AdvRelationType { get; set; }

        public string U_MOPriority { get; set; }

        public string U_MOClassCode { get; set; }

        public string U_MOCategoryCode { get; set; }

        /// <summary>
        /// Durations are TimeSpan values, so eight hours per day is held as a span of 8:00 and not
        /// as the number 8.
        /// </summary>
        public TimeSpan? U_Duration { get; set; }

        public TimeSpan? U_HoursPerDay { get; set; }

        public string U_Remaining { get; set; }

        public YesNoType? U_Warranty { get; set; }

        public YesNoType? U_Complete { get; set; }

        /// <summary>
        /// Dates and times are held in separate nullable DateTime fields, and null means not set.
        /// </summary>
        public DateTime? U_StartDate { get; set; }

        public DateTime? U_StartTime { get; set; }

        public DateTime? U_EndDate { get; set; }

        public DateTime? U_EndTime { get; set; }

        public double? U_Percent { get; set; }

        public YesNoType? U_Dependent { get; set; }

        public string U_Source { get; set; }

        public string U_Dependence { get; set; }

        public string U_Branch { get; set; }

        public string U_MO { get; set; }

        public YesNoType? U_Print { get; set; }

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

        public RouteMaintenanceOrder Clone()
        {
            return (RouteMaintenanceOrder)MemberwiseClone();
        }
    }
}
