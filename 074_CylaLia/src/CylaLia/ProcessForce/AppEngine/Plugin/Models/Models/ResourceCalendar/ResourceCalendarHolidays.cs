/*
 * Holds one holiday line of a resource calendar: an optional date, remarks, the ReadOnly parent
 * code and the U_LineNum key. A null U_Date means no date was entered. Clone returns a shallow
 * copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar
{
    public class ResourceCalendarHolidays : AppEngineUdo, ICloneable
    {
        public DateTime? U_Date { get; set; }
        public string U_Remarks { get; set; }
        [ReadOnly(true)]
        public string U_ParentCode { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCalendarHolidays Clone()
        {
            return (ResourceCalendarHolidays)this.MemberwiseClone();
        }
    }

}
