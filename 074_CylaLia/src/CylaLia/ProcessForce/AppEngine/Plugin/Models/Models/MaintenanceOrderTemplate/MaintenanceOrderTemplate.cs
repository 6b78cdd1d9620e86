/*
 * Acts as the root of a template tree. It is keyed by the string Code rather than a line number
 * and holds four contained child lists for tasks, materials, tools and route templates, which in
 * turn contain their own task, checklist, material and tool lists. Because the lists are
 * Contained, the OData model reaches each child only through this root. Clone is shallow, so a
 * clone shares every child list, and editing nested items through the copy edits the template too.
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
    public class MaintenanceOrderTemplate : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// DocEntry is marked read-only in metadata. Because it is an int, it reads 0 until a value
        /// is assigned.
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        public string U_ProblemCode { get; set; }

        public string U_MIClassCode { get; set; }

        public string U_MICategoryCode { get; set; }

        public string U_MICode { get; set; }

        [ReadOnly(true)]
        public string U_MIName { get; set; }

        /// <summary>
        /// Flags use nullable YesNoType, which leaves a third, unset state besides yes and no.
        /// </summary>
        public YesNoType? U_MIDefaultsMO { get; set; }

        public YesNoType? U_MIExclude { get; set; }

        public string U_JobScope { get; set; }

        public string U_MOClassCode { get; set; }

        public string U_MOCategoryCode { get; set; }

        public YesNoType? U_MODependent { get; set; }

        public MaintenanceOrderType? U_MOType { get; set; }

        public TimeSpan? U_Duration { get; set; }

        public TimeSpan? U_HoursPerDay { get; set; }

        public MaintenanceOrderStatus? U_MOStatus { get; set; }

        public string U_MOPriority { get; set; }

        public string U_MaterialListCode { get; set; }

        public string U_MaterialListName { get; set; }

        public string U_MaterialListClass { get; set; }

        public string U_Remarks { get; set; }

        [Contained]
        public List<Task> Tasks { get; set; }

        [Contained]
        public List<Material> Materials { get; set; }

        [Contained]
        public List<Tool> Tools { get; set; }

        [Contained]
        public List<RouteTemplate> RouteTemplates { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public MaintenanceOrderTemplate Clone()
        {
            return (MaintenanceOrderTemplate)MemberwiseClone();
        }
    }
}
