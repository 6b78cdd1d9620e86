/*
 * Holds one working-hours line of an employee calendar: a day plus a from and to time, with
 * change-tracked properties and totals derived for display. Each setter stores a value only when
 * it differs, then, if RaiseEvents is set, flags NeedUpdate and raises the matching change event.
 * The DS_ totals are computed on each read from U_Day, U_FromTime and U_ToTime, and treat an end
 * time of 00:00 as midnight closing the day. InitChild registers the row number and total time as
 * dynamic fields, and enumeration is handed to ChildBeansEnum over this instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal class EmployeeCalendarWorkingHours : ChildBeans, IEmployeeCalendarWorkingHours, IUDOChildBean, IEnumerable<IEmployeeCalendarWorkingHours>, IEnumerable
    {
        /// <summary>
        /// The enumerator is built over this instance itself, so the object serves both as a line
        /// and as the collection being walked.
        /// </summary>
        public IEnumerator<IEmployeeCalendarWorkingHours> GetEnumerator()
        {
            return new ChildBeansEnum<IEmployeeCalendarWorkingHours>(this);
        }

        /// <summary>
        /// The non-generic form delegates to the typed enumerator so both iterate the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The displayed row number is one more than CurrentPos, returned as a string.
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// Gives the line's total time as text in the TimeFormat configured for Token. A missing
        /// day or a reversed range yields the formatted zero time instead of a negative value.
        /// </summary>
        public string DS_TotalTime
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                {
                    // With no day set, the total is the default DateTime's midnight, formatted the
                    // same way as every other non-full-day result.
                    var totalTime = new DateTime();
                    totalTime = totalTime.Add(new TimeSpan());
                    return totalTime.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }

                // Start and end both at 00:00 mean a full day. This returns the literal "24:00"
                // because a time of day cannot show 24 hours. Fresh lines hit this case as well,
                // since their DateTime.MinValue fields read 00:00.
                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0 && U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                    return "24:00";
                // An end of 00:00 counts as midnight at the end of the day, so the total is 24h
                // minus the start: from 08:15 this gives 15:45.
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    var T1 = new TimeSpan(24, 0, 0);
                    var T2 = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    var T3 = T1 - T2;
                    if (T3.Hours >= 0 && T3.Minutes >= 0)
                    {
                        var totalTime = new DateTime().Add(T3);
                        return totalTime.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                    }

                    return new DateTime().ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }

                // Here the whole DateTime values are subtracted, date parts included. For example,
                // 09:00 to 17:30 gives 8:30, while 22:00 to 06:00 gives -16:00, which fails the
                // check and falls to the zero time.
                var tsDelta = U_ToTime - U_FromTime;
                // Both components are checked so that spans like -0:30, whose Hours is 0 but whose
                // Minutes is -30, are rejected.
                if (tsDelta.Hours >= 0 && tsDelta.Minutes >= 0)
                {
                    var totalTime = new DateTime().Add(tsDelta);
                    return totalTime.ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
                }

                return new DateTime().ToString(ConfigurationHolder.Configuration[Token].TimeFormat);
            }
        }

        /// <summary>
        /// Gives the hour part of the same total DS_TotalTime shows, with the same cases: 24 for a
        /// 00:00 to 00:00 line, and 0 with no day.
        /// </summary>
        public int DS_TotalTimeHours
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                    return 0;

                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0 && U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                    return 24;
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    var T1 = new TimeSpan(24, 0, 0);
                    var T2 = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    var T3 = T1 - T2;
                    return T3.Hours;
                }

                var tsDelta = U_ToTime - U_FromTime;
                // Only the Hours component is returned, so any whole days in the difference are
                // dropped.
                return tsDelta.Hours >= 0 ? tsDelta.Hours : 0;
            }
        }

        /// <summary>
        /// Gives the minute part that pairs with DS_TotalTimeHours, so 08:15 to 00:00 reports 15
        /// hours there and 45 minutes here. Full-day lines report 0 minutes.
        /// </summary>
        public int DS_TotalTimeMinutes
        {
            get
            {
                if (string.IsNullOrEmpty(U_Day))
                    return 0;

                if (U_FromTime.Hour == 0 && U_FromTime.Minute == 0 && U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                    return 0;
                if (U_ToTime.Hour == 0 && U_ToTime.Minute == 0)
                {
                    var T1 = new TimeSpan(24, 0, 0);
                    var T2 = new TimeSpan(U_FromTime.Hour, U_FromTime.Minute, 0);
                    var T3 = T1 - T2;
                    return T3.Minutes;
                }

                var tsDelta = U_ToTime - U_FromTime;
                // Each component is clamped on its own. From 17:30 to 09:00 the span is -8:30, so
                // this property and the hours property both return 0.
                return tsDelta.Minutes >= 0 ? tsDelta.Minutes : 0;
            }
        }


        #region Fields

        private string _code = String.Empty;
        private int _lineId;
        private string _object = String.Empty;
        private int _logInst;
        private string _u_Day = String.Empty;
        /// <summary>
        /// Times default to DateTime.MinValue, whose time of day is 00:00. An untouched line
        /// therefore counts as a full 24-hour day once U_Day is set.
        /// </summary>
        private DateTime _u_FromTime = DateTime.MinValue;
        private DateTime _u_ToTime = DateTime.MinValue;
        private string _u_ParentCode = String.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructors only forward to ChildBeans, which handles the master flag and the
        /// master bean.
        /// </summary>
        public EmployeeCalendarWorkingHours(bool master) : base(master)
        {
        }

        public EmployeeCalendarWorkingHours(ChildBeans childBeans) : base(childBeans)
        {
        }

        public EmployeeCalendarWorkingHours(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        #endregion

        #region Virtual Methodss

        public override void InitChild()
        {
            // These map the computed properties to the dynamic field names ECL1_RowNo and
            // ECL1_TTime; the hour and minute totals are not registered.
            List_DynamicFields.Add("DS_RowNo", "ECL1_RowNo");
            List_DynamicFields.Add("DS_TotalTime", "ECL1_TTime");
        }

        public override bool IsRowFilled()
        {
            // A line counts as filled only when it has a day and a from/to pair that
            // EmployeeCalendarTools.ValidateTimeRange accepts.
            return !string.IsNullOrEmpty(U_Day) && EmployeeCalendarTools.ValidateTimeRange(U_FromTime, U_ToTime);
        }

        #endregion

        #region Events

        #region Code

        /// <summary>
        /// Each change event is raised by its own setter, and only when the value actually changes
        /// while RaiseEvents is true.
        /// </summary>
        public event EventHandler CodeChanged;

        #endregion


        #region LineId

        public event EventHandler LineIdChanged;

        #endregion


        #region Object

        public event EventHandler ObjectChanged;

        #endregion


        #region LogInst

        public event EventHandler LogInstChanged;

        #endregion


        #region U_Day

        public event EventHandler U_DayChanged;

        #endregion


        #region U_FromTime

        public event EventHandler U_FromTimeChanged;

        #endregion


        #region U_ToTime

        public event EventHandler U_ToTimeChanged;

        #endregion


        #region U_ParentCode

        public event EventHandler U_ParentCodeChanged;

        #endregion

        #endregion

        #region Public properties

        #region Code

        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning an equal value does nothing. With RaiseEvents false, the value changes
                // silently and the line is not marked for update.
                if (_code != value)
                {
                    _code = value;
                    // NeedUpdate is set before the event fires, so handlers already see the line
                    // flagged.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        CodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region LineId

        public int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        LineIdChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Object

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        ObjectChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region LogInst

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        LogInstChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region U_Day

        public string U_Day
        {
            get { return _u_Day; }
            set
            {
                if (_u_Day != value)
                {
                    _u_Day = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        U_DayChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region U_FromTime

        /// <summary>
        /// The 00:00 checks in the totals read only Hour and Minute, but the plain subtraction
        /// there uses the full DateTime, date included.
        /// </summary>
        [TimeType]
        public DateTime U_FromTime
        {
            get { return _u_FromTime; }
            set
            {
                if (_u_FromTime != value)
                {
                    _u_FromTime = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        U_FromTimeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region U_ToTime

        [TimeType]
        public DateTime U_ToTime
        {
            get { return _u_ToTime; }
            set
            {
                if (_u_ToTime != value)
                {
                    _u_ToTime = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        U_ToTimeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region U_ParentCode

        /// <summary>
        /// This follows the same compare, flag and notify pattern as the other setters.
        /// </summary>
        public string U_ParentCode
        {
            get { return _u_ParentCode; }
            set
            {
                if (_u_ParentCode != value)
                {
                    _u_ParentCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        U_ParentCodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #endregion
    }
}
