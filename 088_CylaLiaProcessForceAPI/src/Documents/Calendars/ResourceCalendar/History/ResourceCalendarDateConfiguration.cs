/*
 * Loads one resource's calendar document through the factory and copies it into three in-memory
 * lookups: time ranges per weekday, time ranges per exception date, and a list of holiday dates.
 * All loading happens in the constructor. It first checks the resource code, then fetches the
 * calendar by that code, then fills the three collections in turn. It throws if the code is empty
 * or if no calendar is found. Nothing reloads the data after construction; the properties return
 * the collections built during loading.
 */
using CylaLia.ProcessForce.API.Core.Factory;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    public class ResourceCalendarDateConfiguration
    {
        #region Properties

        /// <summary>
        /// User session token
        /// </summary>
        internal string Token;

        /// <summary>
        /// The resource code
        /// </summary>
        private string _resourceCode;

        /// <summary>
        /// The working hours for a certain day in a week
        /// </summary>
        private Dictionary<DayOfWeek, List<TimeRange>> _workingDays;

        /// <summary>
        /// Work exceptions
        /// </summary>
        private Dictionary<DateTime, List<TimeRange>> _exceptions;

        /// <summary>
        /// Holiday dates
        /// </summary>
        private List<DateTime> _holidays;
        #endregion

        #region Constructors
        /// <summary>
        /// Rejects a null or empty code before any document is created, then loads everything at
        /// once, so an instance that finishes construction has all three collections set.
        /// </summary>
        public ResourceCalendarDateConfiguration(string token, string resourceCode)
        {
            // Token is stored first because Initialize passes it to the factory.
            Token = token;

            #region Validations

            if (string.IsNullOrEmpty(resourceCode))
            {
                throw new InvalidResourceCodeException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_InvalidResourceCode", resourceCode));
            }

            #endregion

            _resourceCode = resourceCode;

            Initialize();
        }

        #endregion


        #region Initialization 


        /// <summary>
        /// Initializes data for the calculator
        /// </summary>
        private void Initialize()
        {
            IResourceCalendar udo = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ResourceCalendar);

            // A false result from GetByResourceCode stops construction, and the resource code goes
            // into the translated message.
            if (!udo.GetByResourceCode(_resourceCode))
            {
                throw new CalendarDataDoesNotExistException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_NoCalendarDataException", _resourceCode));
            }

            // Each loader builds a fresh collection from a different child collection of the same
            // loaded document, so none depends on the others having run.
            InitializeWorkingDays(udo);

            InitializeExceptions(udo);

            InitializeHolidays(udo);
        }

        /// <summary>
        /// Initializes working days
        /// </summary>
        /// <param name="udo">The calendar udo</param>
        private void InitializeWorkingDays(IResourceCalendar udo)
        {
            // All seven weekdays are seeded with empty lists, so indexing by any DayOfWeek never
            // throws KeyNotFoundException, and a day without rows yields an empty list.
            _workingDays = new Dictionary<DayOfWeek, List<TimeRange>>();
            _workingDays.Add(DayOfWeek.Monday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Tuesday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Wednesday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Thursday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Friday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Saturday, new List<TimeRange>());
            _workingDays.Add(DayOfWeek.Sunday, new List<TimeRange>());

            for (int i = 0; i < udo.WorkingHours.Count; i++)
            {
                // SetCurrentLine moves the document's row cursor, and the U_ fields read below
                // come from that row.
                udo.WorkingHours.SetCurrentLine(i);

                // Rows with an empty day are skipped here. Codes other than the seven three-letter
                // abbreviations are skipped by the default branch.
                if (string.IsNullOrEmpty(udo.WorkingHours.U_Day))
                {
                    continue;
                }

                switch (udo.WorkingHours.U_Day)
                {
                    case "MON":
                        // Only the time of day of U_FromTime and U_ToTime is kept: a value whose
                        // time part is 08:30 becomes TimeSpan 08:30 whatever its date part.
                        // Several rows for the same day add several ranges.
                        _workingDays[DayOfWeek.Monday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "TUE":
                        _workingDays[DayOfWeek.Tuesday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "WED":
                        _workingDays[DayOfWeek.Wednesday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "THU":
                        _workingDays[DayOfWeek.Thursday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "FRI":
                        _workingDays[DayOfWeek.Friday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "SAT":
                        _workingDays[DayOfWeek.Saturday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    case "SUN":
                        _workingDays[DayOfWeek.Sunday].Add(new TimeRange(udo.WorkingHours.U_FromTime.TimeOfDay, udo.WorkingHours.U_ToTime.TimeOfDay));
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Initializes Work exceptions
        /// </summary>
        /// <param name="udo">The calendar udo</param>
        private void InitializeExceptions(IResourceCalendar udo)
        {
            _exceptions = new Dictionary<DateTime, List<TimeRange>>();

            // The loop stops at Count - 1, so the last row of this collection is never read.
            for (int i = 0; i < udo.WorkingHoursExceptions.Count - 1; i++)
            {
                udo.WorkingHoursExceptions.SetCurrentLine(i);

                // Rows dated DateTime.MinValue or DateTime.MaxValue are skipped and never become
                // keys.
                if (udo.WorkingHoursExceptions.U_Date == DateTime.MinValue || udo.WorkingHoursExceptions.U_Date == DateTime.MaxValue)
                {
                    continue;
                }

                // Rows sharing a date collect under one key: two rows for the same date with
                // 08:00–12:00 and 13:00–17:00 give one entry holding two ranges. Keys compare the
                // full DateTime, so equal dates with different time parts stay separate.
                if (_exceptions.ContainsKey(udo.WorkingHoursExceptions.U_Date))
                {
                    _exceptions[udo.WorkingHoursExceptions.U_Date].Add(new TimeRange(udo.WorkingHoursExceptions.U_FromTime.TimeOfDay, udo.WorkingHoursExceptions.U_ToTime.TimeOfDay));
                }
                else
                {
                    _exceptions.Add(udo.WorkingHoursExceptions.U_Date, new List<TimeRange>());
                    _exceptions[udo.WorkingHoursExceptions.U_Date].Add(new TimeRange(udo.WorkingHoursExceptions.U_FromTime.TimeOfDay, udo.WorkingHoursExceptions.U_ToTime.TimeOfDay));
                }
            }
        }

        /// <summary>
        /// Initializes holidays
        /// </summary>
        /// <param name="udo">The calendar udo</param>
        private void InitializeHolidays(IResourceCalendar udo)
        {
            _holidays = new List<DateTime>();

            // As with exceptions, the loop ends at Count - 1 and the last row is not read.
            for (int i = 0; i < udo.Holidays.Count - 1; i++)
            {
                udo.Holidays.SetCurrentLine(i);

                if (udo.Holidays.U_Date == DateTime.MinValue || udo.Holidays.U_Date == DateTime.MaxValue)
                {
                    continue;
                }

                // A repeated date is added only once, so the list holds distinct values in row
                // order.
                if (_holidays.Contains(udo.Holidays.U_Date))
                {
                    continue;
                }

                _holidays.Add(udo.Holidays.U_Date);
            }
        }

        #endregion

        #region Public properties 

        /// working hours for each day of the week
        public Dictionary<DayOfWeek, List<TimeRange>> WorkingDays
        {
            // Returns the same dictionary instance built during loading, so changes made by a
            // caller alter this object's data; the other two properties behave the same way.
            get
            {
                return _workingDays;
            }
        }

        /// work exceptions
        public Dictionary<DateTime, List<TimeRange>> Exceptions
        {
            get
            {
                return _exceptions;
            }
        }

        /// holidays
        public List<DateTime> Holidays
        {
            get
            {
                return _holidays;
            }
        }

        #endregion
    }
}
