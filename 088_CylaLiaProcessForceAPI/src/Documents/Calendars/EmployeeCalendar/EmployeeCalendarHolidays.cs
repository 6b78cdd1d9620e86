/*
 * Holds one holiday line of an employee calendar as a child row. Each property stores a value and,
 * when the value changes and RaiseEvents is on, sets NeedUpdate and raises that property's own
 * change event. IsRowFilled judges whether the row carries real data. InitChild registers the
 * computed row number under a dynamic field name, and the enumerators let the collection be walked
 * as typed holiday rows.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal class EmployeeCalendarHolidays : ChildBeans, IEmployeeCalendarHolidays
    {
        /// <summary>
        /// Turns the zero-based CurrentPos into a one-based row number: CurrentPos 0 gives "1" and
        /// CurrentPos 4 gives "5".
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();

        /// <summary>
        /// The new modifier hides the base enumerator, so a foreach over this type yields
        /// IEmployeeCalendarHolidays items from a ChildBeansEnum built over this instance.
        /// </summary>
        public new IEnumerator<IEmployeeCalendarHolidays> GetEnumerator()
        {
            return new ChildBeansEnum<IEmployeeCalendarHolidays>(this);
        }
        /// <summary>
        /// The non-generic path forwards to the typed enumerator, so both ways of enumerating go
        /// through ChildBeansEnum.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        private string _code = string.Empty;
        private int _lineId;
        private string _object = string.Empty;
        private int _logInst;
        /// <summary>
        /// A new row starts with today's date, so it already passes the date test in IsRowFilled.
        /// It still counts as unfilled until U_Remarks is set.
        /// </summary>
        private DateTime _u_Date = DateTime.Today;
        private string _u_Remarks = string.Empty;
        private string _u_ParentCode = string.Empty;
        public EmployeeCalendarHolidays(bool master) : base(master) { }
        public EmployeeCalendarHolidays(ChildBeans childBeans) : base(childBeans) { }
        public EmployeeCalendarHolidays(bool master, IUDOBean masterbean) : base(master, masterbean) { }


        public override void InitChild()
        {
            // Binds the computed DS_RowNo value to the ECL3_RowNo field name in
            // List_DynamicFields.
            List_DynamicFields.Add("DS_RowNo", "ECL3_RowNo");
        }

        public override bool IsRowFilled()
        {
            // The row counts as filled only when the date is neither DateTime.MinValue nor
            // DateTime.MaxValue and the remarks are non-empty. For example, today's date with
            // empty remarks returns false.
            if ((U_Date != DateTime.MinValue) && (U_Date != DateTime.MaxValue) && (!string.IsNullOrEmpty(U_Remarks)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public event EventHandler CodeChanged;

        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning the same value is ignored, so no dirty flag is set and no event is
                // raised.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents off, the field still changes, but NeedUpdate stays as it
                    // was and no event fires.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // The null check skips the call when nothing is subscribed to the event.
                    if ((CodeChanged != null) && (RaiseEvents))
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;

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
                    if ((LineIdChanged != null) && (RaiseEvents))
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;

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
                    if ((ObjectChanged != null) && (RaiseEvents))
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;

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
                    if ((LogInstChanged != null) && (RaiseEvents))
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_DateChanged;

        public DateTime U_Date
        {
            get { return _u_Date; }
            set
            {
                // DateTime equality compares ticks, so the same day with a different time of day
                // still counts as a change.
                if (_u_Date != value)
                {
                    _u_Date = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if ((U_DateChanged != null) && (RaiseEvents))
                        U_DateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_RemarksChanged;

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // The string comparison is by value, so null and empty differ. Setting null over
                // an empty string counts as a change, and IsRowFilled treats null as empty.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if ((U_RemarksChanged != null) && (RaiseEvents))
                        U_RemarksChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_ParentCodeChanged;

        public string U_ParentCode
        {
            get { return _u_ParentCode; }
            set
            {
                if (_u_ParentCode != value)
                {
                    // Follows the same change, dirty-flag and event pattern as the other
                    // properties.
                    _u_ParentCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if ((U_ParentCodeChanged != null) && (RaiseEvents))
                        U_ParentCodeChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
