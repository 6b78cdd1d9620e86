/*
 * A route template row of a schedule: sequence, template and job-scope codes, an MI code, yes/no
 * flags, duration settings and priority and parent references, keyed by U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class RouteTemplate : AppEngineUdo, ICloneable
    {
        public int? U_Sequence { get; set; }
        public string U_TemplateCode { get; set; }
        public string U_JobScope { get; set; }
        public string U_MICode { get; set; }
        public string U_Description { get; set; }
        /// <summary>
        /// The yes/no flags are nullable YesNoType values; null is a third state meaning the flag
        /// was not given.
        /// </summary>
        public YesNoType? U_MIExclude { get; set; }
        public YesNoType? U_Dependent { get; set; }
        public YesNoType? U_HasAdvRelation { get; set; }
        public string U_AdvRelationType { get; set; }
        /// <summary>
        /// Both durations are nullable TimeSpans; U_HoursPerDay is held as a TimeSpan, not as a
        /// plain number of hours.
        /// </summary>
        public TimeSpan? U_Duration { get; set; }
        public TimeSpan? U_HoursPerDay { get; set; }
        public string U_MOPriority { get; set; }
        public string U_ParentMO { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (RouteTemplate)base.MemberwiseClone();
        }

        public new RouteTemplate Clone()
        {
            return (RouteTemplate)base.MemberwiseClone();
        }

    }
}
