/*
 * A schedule task line with a code, name, trade, an estimated duration as TimeSpan? and a nullable
 * people count, keyed by U_LineNum. No field is marked required, and Clone's shallow copy shares
 * nothing mutable.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    using System;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    using System.ComponentModel.DataAnnotations.Schema;

    public class Task : AppEngineUdo, ICloneable
    {
        public string U_TaskCode { get; set; }

        public string U_TaskName { get; set; }

        public string U_Trade { get; set; }

        public TimeSpan? U_EstimatedDuration { get; set; }

        public int? U_PeopleRequired { get; set; }
      
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (Task)this.MemberwiseClone();
        }

        public Task Clone()
        {
            return (Task)this.MemberwiseClone();
        }
    }
}
