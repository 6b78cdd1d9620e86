/*
 * Declares one working-hours exception row of a calendar template, reached through
 * ICalendarTemplate.WorkingHoursExceptions. Each row holds a date, a from and to time, remarks and
 * a template code.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    #region Usings
    using System;

    using Core;
    #endregion
    public interface ICalendarTemplateWorkingHoursExceptions : IUDOChildBean
    {
        #region properties 
        /// <summary>
        /// Unlike the other template child rows, this interface has no AppEngineUDOChildBean
        /// attribute, no AppEnginePropertyIgnore marks and no IEnumerable base of its own.
        /// </summary>
        string Code
        {
            get;
        }

        int LineId
        {
            get;
        }

        string Object
        {
            get;
        }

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
        string U_TemplateCode
        {
            get;
            set;
        }
        #endregion
    }
}
