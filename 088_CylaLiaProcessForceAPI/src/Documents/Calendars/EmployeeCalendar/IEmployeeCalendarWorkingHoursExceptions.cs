/*
 * Declares one working-hours exception row of an employee calendar, reached through
 * IEmployeeCalendar.WorkingHoursExceptions. Each row holds a date, from and to times, remarks and
 * a parent code. Unlike its template counterpart, it carries a child-bean attribute and is
 * enumerable over its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    #region Usings
    using System;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;
    #endregion
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ECL2_Code")]
    public interface IEmployeeCalendarWorkingHoursExceptions : IUDOChildBean, IEnumerable<IEmployeeCalendarWorkingHoursExceptions>
    {
        #region properties 
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }
        /// <summary>
        /// LineId is left without AppEnginePropertyIgnore, as in the other employee child rows.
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

        DateTime U_Date
        {
            get;
            set;
        }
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
        string U_Remarks
        {
            get;
            set;
        }
        /// <summary>
        /// Uses U_ParentCode where the template exception row uses U_TemplateCode.
        /// </summary>
        string U_ParentCode
        {
            get;
            set;
        }

        #endregion
    }
}
