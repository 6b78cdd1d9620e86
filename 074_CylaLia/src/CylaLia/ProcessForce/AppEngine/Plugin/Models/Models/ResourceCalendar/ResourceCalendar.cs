/*
 * Describes a working calendar for one resource. It holds system identity fields, two version
 * strings, the owning resource code and three contained lists for weekly working hours, exceptions
 * and holidays. Clone is shallow, so a copy shares all three lists with its source.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCalendar
{
    public class ResourceCalendar : AppEngineUdo, ICloneable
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
        /// Required makes data-annotation validation reject a null, empty or whitespace-only
        /// resource code. It is the only required member of the calendar.
        /// </summary>
        [Required]
        public string U_ResourceCode { get; set; }

        /// <summary>
        /// The working-hours and holiday lines are each keyed by U_LineNum and carry a ReadOnly
        /// U_ParentCode.
        /// </summary>
        [Contained]
        public List<ResourceCalendarWorkingHours> WorkingHours { get; set; }
        [Contained]
        public List<ResourceCalendarWorkingHoursExceptions> WorkingHoursExceptions { get; set; }
        [Contained]
        public List<ResourceCalendarHolidays> Holidays { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCalendar Clone()
        {
            return (ResourceCalendar)this.MemberwiseClone();
        }
    }

}
