/*
 * A task record keyed by Code, with description, class, trade, estimated duration, head count,
 * flags, language, instructions and remarks, plus a contained list of task checklist rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task
{
    public class Task : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string U_Description { get; set; }
        public string U_Class { get; set; }
        public string U_Trade { get; set; }
        public TimeSpan? U_EstimatedDuration { get; set; }
        public int? U_PeopleRequired { get; set; }
        public YesNoType? U_OutOfService { get; set; }
        public string U_Language { get; set; }
        public YesNoType? U_PrintWithDocument { get; set; }
        public string U_Instructions { get; set; }
        public string U_Remarks { get; set; }

        /// <summary>
        /// Resolves to the Checklist class in this namespace, not the schedule one; the list is
        /// null until assigned.
        /// </summary>
        [Contained]
        public List<Checklist> Checklists { get; set; }


        object ICloneable.Clone()
        {
            return (Task)base.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: the clone shares the Checklists list with the original.
        /// </summary>
        public new Task Clone()
        {
            return (Task)base.MemberwiseClone();
        }

    }
}
