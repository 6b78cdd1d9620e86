/*
 * One holiday row of an employee calendar, keyed by its read-only line number, with a nullable
 * date and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar
{
    public class EmployeeCalendarHolidays : AppEngineUdo, ICloneable
    {
        public DateTime? U_Date { get; set; }
        
        public string U_Remarks { get; set; }
        
        /// <summary>
        /// U_ParentCode is a plain string, and nothing in this class checks it against a calendar's
        /// Code.
        /// </summary>
        public string U_ParentCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// The copy is shallow, but every field is a value type or an immutable string, so the copy
        /// shares no mutable state.
        /// </summary>
        public new EmployeeCalendarHolidays Clone()
        {
            return (EmployeeCalendarHolidays)MemberwiseClone();
        }

    }
}
