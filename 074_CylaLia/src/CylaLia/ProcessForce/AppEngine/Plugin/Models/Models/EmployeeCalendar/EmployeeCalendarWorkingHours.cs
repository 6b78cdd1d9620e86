/*
 * One weekday working-hours row of an employee calendar, keyed by line number, with the day as
 * free text and the start and end as nullable DateTime values.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EmployeeCalendar
{
    public class EmployeeCalendarWorkingHours : AppEngineUdo, ICloneable
    {
        public string U_Day { get; set; }

        /// <summary>
        /// Nothing here requires either time to be set or keeps U_FromTime before U_ToTime.
        /// </summary>
        public DateTime? U_FromTime { get; set; }

        public DateTime? U_ToTime { get; set; }

        public string U_ParentCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Shallow copy, but with only strings, ints and nullable DateTimes it shares no mutable
        /// state.
        /// </summary>
        public new EmployeeCalendarWorkingHours Clone()
        {
            return (EmployeeCalendarWorkingHours)MemberwiseClone();
        }

    }
}
