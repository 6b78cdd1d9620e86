/*
 * Declares one working-hours row of an employee calendar, reached through
 * IEmployeeCalendar.WorkingHours. Each row holds a day, from and to times, a parent code and three
 * read-only totals. It matches ICalendarTemplateWorkingHours except for the parent code name.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    #region Usings
    using System;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    #endregion
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ECL1_Code")]
    public interface IEmployeeCalendarWorkingHours : IUDOChildBean, IEnumerable<IEmployeeCalendarWorkingHours>
    {
        #region Properties 
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }
        /// <summary>
        /// LineId carries no AppEnginePropertyIgnore, as in the other employee child rows.
        /// </summary>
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
        /// From and to are DateTime values; their difference as a TimeSpan includes any date
        /// difference, not only the time of day.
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
        string U_ParentCode
        {
            get;
            set;
        }
        /// <summary>
        /// The three totals have no setter and cannot be assigned through this interface.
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
