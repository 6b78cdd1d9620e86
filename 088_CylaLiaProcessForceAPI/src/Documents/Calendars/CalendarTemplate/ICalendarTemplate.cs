/*
 * Declares a calendar template header as an AppEngine UDO bean with three child lists: working
 * hours, working-hour exceptions and holidays. Only the two version strings, the template code and
 * name, and the three child lists can be assigned; every other member is read-only. The header is
 * IDisposable, so a caller should dispose it when done.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    #region Usings

    using System;

    using AppEngine.DataAnnotations;

    using Core;
    #endregion

    [AppEngineUDOBean(Ignore = false, ObjectType = "CalendarTemplate", ObjectCode = "CT_PF_CalTemplate", TableName = "@CT_PF_OCTL", UDOVersion = "UDO_10")]
    public interface ICalendarTemplate : IUDOBean, IDisposable
    {
        #region properties
        /// <summary>
        /// The new modifier hides any same-named member inherited from IUDOBean. A caller holding
        /// the object as IUDOBean therefore reaches the base member, not these read-only ones.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        new string Code
        {
            get;
        }

        new string Name
        {
            get;
        }

        int DocEntry
        {
            get;
        }

        new string Canceled
        {
            get;
        }

        new string Object
        {
            get;
        }

        int LogInst
        {
            get;
        }

        int UserSign
        {
            get;
        }

        new string Transfered
        {
            get;
        }

        /// <summary>
        /// The four create and update stamps are read-only and marked AppEnginePropertyIgnore;
        /// DataSource below is read-only but not marked.
        /// </summary>
        [AppEnginePropertyIgnore]
        DateTime CreateDate
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime CreateTime
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate
        {
            get;
        }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime
        {
            get;
        }

        string DataSource
        {
            get;
        }

        string U_PFVersion
        {
            get;
            set;
        }

        string U_PFDBVersion
        {
            get;
            set;
        }

        [AppEngineProperty(Required = true)]
        string U_TemplateCode
        {
            get;
            set;
        }

        string U_TemplateName
        {
            get;
            set;
        }

        ICalendarTemplateWorkingHours WorkingHours
        {
            get;
            set;
        }

        ICalendarTemplateWorkingHoursExceptions WorkingHoursExceptions
        {
            get;
            set;
        }

        ICalendarTemplateHolidays Holidays
        {
            get;
            set;
        }

        /// <summary>
        /// This read-only string cannot be assigned through this interface.
        /// </summary>
        string DS_TotalWorkingHoursTime { get; }

        #endregion
    }
}
