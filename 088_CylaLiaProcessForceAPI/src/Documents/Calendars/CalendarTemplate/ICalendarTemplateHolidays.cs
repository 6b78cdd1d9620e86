/*
 * Declares one holiday row of a calendar template, reached through ICalendarTemplate.Holidays and
 * enumerable over its own type. Each row holds a date, remarks and a template code.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    #region Usings
    using System;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;
    #endregion
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CTL3_Code")]
    public interface ICalendarTemplateHolidays : IUDOChildBean, IEnumerable<ICalendarTemplateHolidays>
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

        /// <summary>
        /// U_Date is a DateTime, so any time part it carries takes part in comparisons with other
        /// dates.
        /// </summary>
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
        /// Has the same name and type as ICalendarTemplate.U_TemplateCode, so row and header values
        /// compare directly.
        /// </summary>
        string U_TemplateCode
        {
            get;
            set;
        }
        #endregion
    }
}
