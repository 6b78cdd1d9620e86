/*
 * Represents one task in a template with sequence, code, name, trade, estimated duration and
 * people required, holding its checklist entries in a contained list. Clone is shallow, so the
 * copy and the original share one Checklists list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate
{
    public class Task : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// U_Sequence is nullable and kept apart from the key U_LineNum.
        /// </summary>
        public int? U_Sequence { get; set; }
        
        public string U_TaskCode { get; set; }

        public string U_TaskName { get; set; }

        public string U_Trade { get; set; }

        public TimeSpan? U_EstimatedDuration { get; set; }

        public int? U_PeopleRequired { get; set; }

        [Contained]
        public List<Checklist> Checklists { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public Task Clone()
        {
            return (Task)MemberwiseClone();
        }
    }
}
