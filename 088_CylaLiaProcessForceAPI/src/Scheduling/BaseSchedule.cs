/*
 * Builds a resource's working schedule from three inherited collections: a list of holiday dates,
 * a set of time intervals for each weekday, and per-date exception intervals. One constructor
 * fills the week with all-day intervals and leaves holidays and exceptions empty. Another stores
 * collections the caller supplies. The third looks up the resource by code and derives all three
 * from its calendar. Resource and ResourceCalendar are loaded on first read and cached, and any
 * end time at midnight is stretched to the last millisecond of that day.
 */
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Scheduling.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class BaseSchedule : CoreSchedule
    {
        /// <summary>
        /// Cache for Resource, filled on its first read.
        /// </summary>
        private IResource _resource = null;
        private IResourceCalendar _resCalendar = null;

        #region Constructor

        /// <summary>
        /// Each DayOfWeek value from 0 to 6 gets one interval from the company date to one
        /// millisecond before 24 hours later, so every weekday counts as fully working.
        /// </summary>
        public BaseSchedule(string token) : base(token)
        {
            holidays = new List<DateTime>();
            standardweek = new Dictionary<DayOfWeek, TimeIntervals>();
            for (int i = 0; i < 7; i++)
            {
                TimeIntervals timeintervals = new TimeIntervals();

                timeintervals.Add(new ScheduleInterval(CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(token), CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(token).AddHours(24).AddMilliseconds(-1)));

                standardweek.Add((DayOfWeek)i, timeintervals);
            }
            workexceptions = new Dictionary<DateTime, TimeIntervals>();
        }

        /// <summary>
        /// Stores the caller's collection references as they are; nothing is copied or checked.
        /// </summary>
        public BaseSchedule(string token, List<DateTime> _holidays, Dictionary<DayOfWeek, TimeIntervals> _standardWeek, Dictionary<DateTime, TimeIntervals> _workexceptions) : base(token)
        {
            holidays = _holidays;
            standardweek = _standardWeek;
            workexceptions = _workexceptions;
        }

        /// <summary>
        /// ResourceCode must be set before the Build calls, because ResourceCalendar returns null
        /// when Resource has no code.
        /// </summary>
        public BaseSchedule(string token, string resourceCode) : base(token)
        {
            this.ResourceCode = resourceCode;
            this.holidays = BuildHolidays(ResourceCalendar);
            this.standardweek = BuildStandardWeek(ResourceCalendar);
            this.workexceptions = BuildWorkExceptions(ResourceCalendar);
        }

        public IResource Resource
        {
            get
            {
                // Without a code, null is returned and nothing is cached.
                if (string.IsNullOrEmpty(ResourceCode))
                    return null;

                if (_resource == null)
                {
                    // The document is loaded once, and later reads return this cached instance.
                    _resource = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.Resource);
                    _resource.GetByRscCode(ResourceCode);
                }

                return _resource;
            }
        }

        public IResourceCalendar ResourceCalendar
        {
            get
            {
                if (Resource == null)
                    return null;


                if (_resCalendar == null)
                {
                    _resCalendar = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ResourceCalendar);
                    // For a Labour resource the calendar document is created but never loaded by
                    // key. For other types, any failure in GetByKey is replaced by a translated
                    // UDOException that names ResourceCode.
                    if (Resource.U_RscType != CylaLia.ProcessForce.API.Enumerators.ResourceType.Labour)
                        try
                        {
                            _resCalendar.GetByKey(Resource.DS_RscCalTableCode);
                        }
                        catch
                        {
                            throw new CylaLia.ProcessForce.API.Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Scheduling_ResourceCallendarMissing",ResourceCode), "Scheduling");
                        };
                }


                return _resCalendar;

            }
        }

        #endregion Constructor

        /// <summary>
        /// build holiday list based on selected calendar
        /// </summary>
        private List<DateTime> BuildHolidays(IResourceCalendar calendar)
        {
            // Only filled holiday rows are kept, and repeated dates stay as separate entries.
            return calendar.Holidays.Where(p => (p as ResourceCalendarHolidays).IsRowFilled()).Select(k => k.U_Date).ToList();
        }

        /// <summary>
        /// build dictionary<DayOfWeek,TimeIntervals> of standard week based on selected calendar
        /// </summary>
        protected Dictionary<DayOfWeek, TimeIntervals> BuildStandardWeek(IResourceCalendar calendar)
        {
            
            Dictionary<DayOfWeek, TimeIntervals> _standardweek = new Dictionary<DayOfWeek, TimeIntervals>();

            // A continuous calendar ignores its working-hour rows and treats every weekday as one
            // full-day interval.
            if (calendar.HasContinousCalendar)
            {
                for (int i = 0; i < 7; i++)
                {
                    TimeIntervals timeintervals = new TimeIntervals();
                    timeintervals.Add(new ScheduleInterval(CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token), CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token).AddHours(24).AddMilliseconds(-1)));

                    _standardweek.Add((DayOfWeek)i, timeintervals);
                }
            }
            else
            {
                for (int i = 0; i < 7; i++)
                {
                    // DayOfWeekTable[i] gives the calendar's day value for weekday index i.
                    // Several rows for one day become several intervals, and a day with no rows
                    // gets an empty interval set.
                    var workingHours = calendar.WorkingHours.Where(p => p.U_Day.Equals(DayOfWeekTable[i]));
                    var timeIntervals = new TimeIntervals();
                    foreach (var workingHourPeriod in workingHours)
                    {
                        // A To time of 00:00 means the end of the day. For example, a row from
                        // 22:00 to 00:00 becomes 22:00 to 23:59:59.999 on the To time's date.
                        if (workingHourPeriod.U_ToTime.Minute == 0 && workingHourPeriod.U_ToTime.Hour == 0)
                        {
                            timeIntervals.Add(new ScheduleInterval(workingHourPeriod.U_FromTime, workingHourPeriod.U_ToTime.AddHours(24).AddMilliseconds(-1)));
                            continue;
                        }
                        timeIntervals.Add(new ScheduleInterval(workingHourPeriod.U_FromTime, workingHourPeriod.U_ToTime));
                    }

                    _standardweek.Add((DayOfWeek)i, timeIntervals);
                }
            }
            return _standardweek;
        }

        /// <summary>
        /// build dictionary<Date,TimeIntervals> of work exceptions based on selected calendar
        /// </summary>
        private Dictionary<DateTime, TimeIntervals> BuildWorkExceptions(IResourceCalendar calendar)
        {
            Dictionary<DateTime, TimeIntervals> _workExceptions = new Dictionary<DateTime, TimeIntervals>();

            // Only filled rows are used. Grouping by U_Date collects every interval of a date
            // under one dictionary key, so the Add below never sees a duplicate key.
            var workingHoursExceptionsGroupped = calendar.WorkingHoursExceptions.Where(p => (p as ResourceCalendarWorkingHoursExceptions).IsRowFilled()).GroupBy(k => k.U_Date)
                                                                                 .Select(gr => new { Date = gr.Key, Items = gr });

            foreach (var exception in workingHoursExceptionsGroupped)
            {
                var groupedInterval = new TimeIntervals();
                foreach (var exceptionInterval in exception.Items)
                {
                    // GetDateTime joins the row's date with its From and To times, so exception
                    // intervals carry full dates, unlike the standard week.
                    var sinterval = new ScheduleInterval(GetDateTime(exceptionInterval.U_Date, exceptionInterval.U_FromTime), GetDateTime(exceptionInterval.U_Date, exceptionInterval.U_ToTime));
                    // The same midnight rule applies here, but only hour and minute are checked,
                    // so 00:00:30 also counts as midnight and is moved to 23:59:59.999.
                    if (sinterval.ToDate.Hour == 0 && sinterval.ToDate.Minute == 0)
                        sinterval.ToDate = sinterval.ToDate.AddHours(24).AddMilliseconds(-1);

                    groupedInterval.Add(sinterval);
                }
                _workExceptions.Add(exception.Date, groupedInterval);
            }
            return _workExceptions;
        }
    }
}
