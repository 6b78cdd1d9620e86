/*
 * A dated override of an employee's working hours, keyed by line number, with a date, an optional
 * time window and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar
{
    public class EmployeeCalendarWorkingHoursExceptions : AppEngineUdo, ICloneable
    {
        public DateTime? U_Date { get; set; }
        
        /// <summary>
        /// The date and the two times are separate nullable fields, and nothing here ties the times
        /// to U_Date or orders them.
        /// </summary>
        public DateTime? U_FromTime { get; set; }
        
        public DateTime? U_ToTime { get; set; }
        
        public string U_Remarks { get; set; }
        
        public string U_ParentCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Shallow copy, and since it holds no reference-type collections the copy is independent
        /// of the original.
        /// </summary>
        public new EmployeeCalendarWorkingHoursExceptions Clone()
        {
            return (EmployeeCalendarWorkingHoursExceptions)MemberwiseClone();
        }

    }
}
