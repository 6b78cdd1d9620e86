/*
 * Holds one working-hours line of a resource calendar: the day as free text, from and to times as
 * nullable DateTime values, the ReadOnly parent code and the U_LineNum key. No code here checks
 * U_FromTime against U_ToTime. Clone is shallow.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar
{
    public class ResourceCalendarWorkingHours : AppEngineUdo, ICloneable
    {
        public string U_Day { get; set; }
        public DateTime? U_FromTime { get; set; }
        public DateTime? U_ToTime { get; set; }
        [ReadOnly(true)]
        public string U_ParentCode { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCalendarWorkingHours Clone()
        {
            return (ResourceCalendarWorkingHours)this.MemberwiseClone();
        }
    }

}
