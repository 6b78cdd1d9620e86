/*
 * A route task row with task code and name, trade, estimated duration and head count, keyed by
 * U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class RouteTask : AppEngineUdo, ICloneable
    {
        public int? U_TemplateLineNo { get; set; }
        public string U_TaskCode { get; set; }
        public string U_TaskName { get; set; }
        public string U_Trade { get; set; }
        /// <summary>
        /// Nullable TimeSpan, so a row with no estimate stays null rather than TimeSpan.Zero.
        /// </summary>
        public TimeSpan? U_EstimatedDuration { get; set; }
        public int? U_PeopleRequired { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (RouteTask)base.MemberwiseClone();
        }

        /// <summary>
        /// Returns a member-wise copy typed as RouteTask.
        /// </summary>
        public new RouteTask Clone()
        {
            return (RouteTask)base.MemberwiseClone();
        }

    }
}
