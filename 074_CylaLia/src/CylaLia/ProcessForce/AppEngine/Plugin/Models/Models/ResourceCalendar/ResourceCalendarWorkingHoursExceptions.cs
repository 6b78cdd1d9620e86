/*
 * ResourceCalendarWorkingHoursExceptions is one exception line of a resource calendar, keyed by
 * U_LineNum, with its ReadOnly parent code in U_ParentCode. U_Date picks the day. U_FromTime and
 * U_ToTime are separate nullable DateTime values whose date parts are not tied to U_Date here.
 * Clone is shallow.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    public class ResourceCalendarWorkingHoursExceptions : AppEngineUdo, ICloneable
    {
        public DateTime? U_Date { get; set; }

        public DateTime? U_FromTime { get; set; }

        public DateTime? U_ToTime { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        [ReadOnly(true)]
        public string U_ParentCode { get; set; }

        object ICloneable.Clone()
        {
            return (ResourceCalendarWorkingHoursExceptions)MemberwiseClone();
        }

        public ResourceCalendarWorkingHoursExceptions Clone()
        {
            return (ResourceCalendarWorkingHoursExceptions)MemberwiseClone();
        }
    }
}
