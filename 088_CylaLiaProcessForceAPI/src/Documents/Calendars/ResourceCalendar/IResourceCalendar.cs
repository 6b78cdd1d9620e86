/*
 * Describes a resource calendar record as an interface over IUDOBean. Its key and audit fields are
 * get-only, its U_ fields can be set, and three settable child collections hang off it. Each child
 * is typed as an interface that also enumerates rows of its own type. U_ResourceCode is the only
 * member marked Required, and GetByResourceCode takes such a code and answers with a bool.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "ResourceCalendar", ObjectCode = "CT_PF_RscCalendar", TableName = "@CT_PF_ORCL")]
    public interface IResourceCalendar : IUDOBean
    {

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        [AppEngineProperty(Required = true)]
        string U_ResourceCode { get; set; }

        /// <summary>
        /// Get-only like the DS_ members below, so no caller can set it through this interface.
        /// </summary>
        bool HasContinousCalendar { get; }

        string DS_ResourceName { get; }

        string DS_ResourceTableCode { get; }

        string DS_TotalWorkingHoursTime { get; }

        IResourceCalendarWorkingHours WorkingHours { get; set; }

        IResourceCalendarWorkingHoursExceptions WorkingHoursExceptions { get; set; }

        IResourceCalendarHolidays Holidays { get; set; }

        bool GetByResourceCode(string resourceCode);
    }
}
