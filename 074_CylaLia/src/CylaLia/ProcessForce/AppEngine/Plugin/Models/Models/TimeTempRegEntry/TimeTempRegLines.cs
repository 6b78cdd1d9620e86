/*
 * Holds one timed row of a temporary registration entry, with nullable start and end dates,
 * separate nullable start and end times, and a type, keyed by line number within
 * TimeTempRegEntry.Lines.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry
{
    public class TimeTempRegLines : AppEngineUdo, ICloneable
    {
        public DateTime? U_StartDate { get; set; }

        public DateTime? U_EndDate { get; set; }


        public DateTime? U_StartTime { get; set; }

        public DateTime? U_EndTime { get; set; }

        public string U_Type { get; set; }

        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (TimeTempRegLines)this.MemberwiseClone();
        }

        /// <summary>
        /// Every field is a value, a nullable value or a string, so this shallow copy shares no
        /// mutable state with the original.
        /// </summary>
        public TimeTempRegLines Clone()
        {
            return (TimeTempRegLines)this.MemberwiseClone();
        }
    }
}
