/*
 * Declares one working-hours row of a calendar template, reached through
 * ICalendarTemplate.WorkingHours and enumerable over its own type. Each row holds a day string, a
 * from and to time, a template code and three read-only total members.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    #region Usings
    using System;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;
    #endregion
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CTL1_Code")]
    public interface ICalendarTemplateWorkingHours : IUDOChildBean, IEnumerable<ICalendarTemplateWorkingHours>
    {
        #region properties 
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        string U_Day
        {
            get;
            set;
        }
        /// <summary>
        /// From and to times are DateTime values, so subtracting them gives a TimeSpan that also
        /// counts any difference in the date part.
        /// </summary>
        DateTime U_FromTime
        {
            get;
            set;
        }
        DateTime U_ToTime
        {
            get;
            set;
        }
        string U_TemplateCode
        {
            get;
            set;
        }
        /// <summary>
        /// DS_TotalTime, DS_TotalTimeHours and DS_TotalTimeMinutes have no setter and cannot be
        /// assigned through this interface.
        /// </summary>
        string DS_TotalTime
        {
            get;
        }

        int DS_TotalTimeHours
        {
            get;
        }

        int DS_TotalTimeMinutes
        {
            get;
        }
        #endregion
    }
}
