/*
 * Defines part of a calendar template: two nested value holders for working-hour ranges, two
 * change-notifying properties for the template code and name, and a set of string constants.
 * Assigning a new, different value to U_TemplateCode or U_TemplateName stores it and then invokes
 * the matching handler field, but only when a subscriber exists and RaiseEvents is true. The two
 * events keep no delegates of their own; they add and remove subscribers on the savedHandler and
 * resettingHandler fields.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    partial class CalendarTemplate : UDOBean, ICalendarTemplate
    {
        /// <summary>
        /// Holds a from/to time range tied to a day string; the parameterless constructor sets both
        /// times to default(DateTime) and Day to an empty string rather than null.
        /// </summary>
        internal class WorkingHour
        {
            public DateTime FromTime { get; set; }

            public DateTime ToTime { get; set; }  
            public string Day { get; set; }

            public WorkingHour()
            {
                FromTime = new DateTime();
                ToTime = new DateTime();
                Day = "";
            }

            public WorkingHour(DateTime fromTime, DateTime toTime, string day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }

        /// <summary>
        /// Same shape as WorkingHour except that Day is a DateTime, so each entry is tied to a
        /// calendar date rather than a day string.
        /// </summary>
        internal class WorkingHourException
        {
            public DateTime FromTime { get; set; }

            public DateTime ToTime { get; set; }
            public DateTime Day { get; set; }

            public WorkingHourException()
            {
                FromTime = new DateTime();
                ToTime = new DateTime();
                Day = new DateTime();
            }

            public WorkingHourException(DateTime fromTime, DateTime toTime, DateTime day)
            {
                FromTime = fromTime;
                ToTime = toTime;
                Day = day;
            }
        }
        
        
        /// <summary>
        /// Subscribers here are stored on savedHandler, the delegate the U_TemplateCode setter
        /// invokes.
        /// </summary>
        public event EventHandler U_TemplateCodeChanged
        {
            add { savedHandler += value; }
            remove { savedHandler -= value; }
        }
        public string U_TemplateCode
        {
            get
            {
                return this._u_TemplateCode;
            }
            set
            {
                // String comparison is by content, so reassigning an equal code neither stores nor
                // raises anything.
                if (this._u_TemplateCode != value)
                {
                    this._u_TemplateCode = value;

                    if (savedHandler != null && RaiseEvents) savedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribers here are stored on resettingHandler, which the U_TemplateName setter
        /// invokes.
        /// </summary>
        public event EventHandler U_TemplateNameChanged
        {
            add { resettingHandler += value; }
            remove { resettingHandler -= value; }
        }
        public string U_TemplateName
        {
            get
            {
                return this._u_TemplateName;
            }
            set
            {
                if (this._u_TemplateName != value)
                {
                    this._u_TemplateName = value;

                    // The handler runs after the field is updated, so subscribers reading
                    // U_TemplateName see the new value.
                    if (resettingHandler != null && RaiseEvents) resettingHandler(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Keeps these identifier strings in one place so code can refer to the constants instead of
    /// repeating the literals.
    /// </summary>
    class CalendarTemplateConstants{
        public const string WorkingHours = "WrkHrsMtx";
        public const string WorkingHoursExceptions = "WrkHExMtx";
        public const string Holidays = "HolidsMtx";
    }
}
