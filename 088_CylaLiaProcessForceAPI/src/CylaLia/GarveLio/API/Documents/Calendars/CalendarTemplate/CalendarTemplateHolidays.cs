/*
 * Models rows of dated entries for a calendar template (a date and remarks, plus template code,
 * line id, object and log instance fields) on top of the ChildBeans base, whose CurrentPos
 * supplies the displayed row number. Every field is change-tracked through the base class's
 * RaiseEvents and NeedUpdate flags. InitChild registers the computed row number as a dynamic
 * field, and IsRowFilled decides whether a row holds data. The collection can be enumerated as
 * ICalendarTemplateHolidays.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    class CalendarTemplateHolidays : ChildBeans, ICalendarTemplateHolidays, IUDOChildBean, IEnumerable<ICalendarTemplateHolidays>
    {
        /// <summary>
        /// All three constructors only forward their arguments to the ChildBeans base; the class
        /// adds no setup of its own beyond the field initializers.
        /// </summary>
        public CalendarTemplateHolidays(bool master) :base(master)
        {
        }

        public CalendarTemplateHolidays(ChildBeans childBeans): base(childBeans)
        {

        }

        public CalendarTemplateHolidays(bool master, IUDOBean masterbean): base(master, masterbean)
        {
        }

        /// <summary>
        /// One-based row number as text: CurrentPos 0 gives "1", CurrentPos 4 gives "5".
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

         

        public override void InitChild()
        {
            // Maps the computed DS_RowNo property to the "CTL3_RowNo" name in the base class's
            // dynamic field list.
            List_DynamicFields.Add("DS_RowNo", "CTL3_RowNo");
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only with both a real date and non-empty remarks. Because
            // _u_Date starts at DateTime.Today, a fresh row passes the date test and is decided by
            // U_Remarks alone. Whitespace-only remarks still count as filled.
            if (U_Date != DateTime.MinValue && U_Date != DateTime.MaxValue && !string.IsNullOrEmpty(U_Remarks))
                return true;
            return false;
        }

        /// <summary>
        /// Hands this instance to ChildBeansEnum, which does the iterating; the non-generic
        /// GetEnumerator below returns this same enumerator.
        /// </summary>
        public IEnumerator<ICalendarTemplateHolidays> GetEnumerator()
        {
            return new ChildBeansEnum<ICalendarTemplateHolidays>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

            #region Fields

            /// <summary>
            /// Every property in this region follows one pattern. Assigning the current value again
            /// does nothing. A new value is always stored, but it sets NeedUpdate and raises its
            /// Changed event only while RaiseEvents is true.
            /// </summary>
            private string _code = string.Empty;
            public event EventHandler CodeChanged;
            public string Code
            {
                get { return _code; }
                set
                {
                    if (_code != value)
                    {
                        _code = value;
                        // NeedUpdate is set before the event fires, so handlers already see the
                        // row marked as changed.
                        if (RaiseEvents) NeedUpdate = true;
                        if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty);
                }
            }

        }

            /// <summary>
            /// LineId and LogInst start at 0, so assigning 0 to a new row changes nothing and
            /// raises no event.
            /// </summary>
            private int _lineId ;
            public event EventHandler LineIdChanged;
            public int LineId
            {
                get { return _lineId; }
                set
                {
                    if (_lineId != value)
                    {
                        _lineId = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty);
                }
            }

        }

            private string _object = string.Empty;
            public event EventHandler ObjectChanged;
            public string Object
            {
                get { return _object; }
                set
                {
                    if (_object != value)
                    {
                        _object = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty);
                }
            }

        }

            private int _logInst ;
            public event EventHandler LogInstChanged;
            public int LogInst
            {
                get { return _logInst; }
                set
                {
                    if (_logInst != value)
                    {
                        _logInst = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty);
                }
            }

        }

            /// <summary>
            /// Defaults to today rather than DateTime.MinValue, which lets a new row pass the date
            /// check in IsRowFilled.
            /// </summary>
            private DateTime _u_Date = DateTime.Today;
            public event EventHandler U_DateChanged;
            public DateTime U_Date
            {
                get { return _u_Date; }
                set
                {
                    if (_u_Date != value)
                    {
                        _u_Date = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (U_DateChanged != null && RaiseEvents) U_DateChanged(this, EventArgs.Empty);
                }
            }

        }

            /// <summary>
            /// Starts empty, so IsRowFilled returns false until remarks are set.
            /// </summary>
            private string _u_Remarks = string.Empty;
            public event EventHandler U_RemarksChanged;
            public string U_Remarks
            {
                get { return _u_Remarks; }
                set
                {
                    if (_u_Remarks != value)
                    {
                        _u_Remarks = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (U_RemarksChanged != null && RaiseEvents) U_RemarksChanged(this, EventArgs.Empty);
                }
            }

        }

            private string _u_TemplateCode = string.Empty;
            public event EventHandler U_TemplateCodeChanged;
            public string U_TemplateCode
            {
                get { return _u_TemplateCode; }
                set
                {
                    if (_u_TemplateCode != value)
                    {
                        _u_TemplateCode = value;
                        if (RaiseEvents) NeedUpdate = true;
                        if (U_TemplateCodeChanged != null && RaiseEvents) U_TemplateCodeChanged(this, EventArgs.Empty);
                }
            }

        }

        #endregion
    }
}
