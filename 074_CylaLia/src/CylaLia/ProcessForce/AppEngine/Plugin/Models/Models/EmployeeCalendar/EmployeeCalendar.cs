/*
 * Holds one employee's calendar record. It has a string Code as its key, read-only system fields
 * and three contained child lists: weekly working hours, dated exceptions and holidays. The lists
 * are OData containment navigations, so their rows are reached through this parent.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar
{
    public class EmployeeCalendar : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }
        
        /// <summary>
        /// Required only rejects null, and an int is never null, so an unset employee id of 0 still
        /// passes validation.
        /// </summary>
        [Required]
        public int U_EmployeeId { get; set; }

        [Contained]
        public List<EmployeeCalendarWorkingHours> WorkingHours { get; set; }

        [Contained]
        public List<EmployeeCalendarWorkingHoursExceptions> WorkingHoursExceptions { get; set; }

        [Contained]
        public List<EmployeeCalendarHolidays> Holidays { get; set; }

        /// <summary>
        /// The explicit ICloneable version returns object, and callers holding this type get the
        /// typed Clone below instead.
        /// </summary>
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same three child list instances and a
        /// row added to one shows up in the other.
        /// </summary>
        public new EmployeeCalendar Clone()
        {
            return (EmployeeCalendar)MemberwiseClone();
        }

    }
}
