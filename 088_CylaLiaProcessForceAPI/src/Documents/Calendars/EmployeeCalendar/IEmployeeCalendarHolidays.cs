/*
 * Declares one holiday row of an employee calendar, reached through IEmployeeCalendar.Holidays and
 * enumerable over its own type. Each row holds a date, remarks and a parent code.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    #region Usings
    using System;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;
	#endregion
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ECL3_Code")]
    public interface IEmployeeCalendarHolidays : IUDOChildBean, IEnumerable<IEmployeeCalendarHolidays>
    {
        #region properties  
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }
        /// <summary>
        /// LineId is not marked AppEnginePropertyIgnore, unlike Code, Object and LogInst here and
        /// unlike the template's holiday rows.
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

        string U_Remarks
        {
            get;
            set;
        }

        /// <summary>
        /// Uses U_ParentCode where the template rows use U_TemplateCode.
        /// </summary>
        string U_ParentCode
        {
            get;
            set;
        }

        #endregion
    }
}
