/*
 * Holds one working-hours exception row of a calendar template as a child bean under a master UDO
 * bean: a date, a from and to time, remarks and a template code, next to Code, LineId, Object and
 * LogInst. Every field property setter follows one pattern: it stores a value only when it
 * differs, sets NeedUpdate when RaiseEvents is on, and then raises its own changed event under the
 * same condition. IsRowFilled judges whether the row is complete, and InitChild registers the
 * computed DS_RowNo as a dynamic field.
 */
#region Using directives

using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;


#endregion

namespace CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate
{
    internal class CalendarTemplateWorkingHoursExceptions : ChildBeans, ICalendarTemplateWorkingHoursExceptions, IUDOChildBean
    {
        #region Private fields

        /// <summary>
        /// String fields start as empty rather than null, so string comparisons in the setters and
        /// the IsNullOrEmpty test never meet a null default.
        /// </summary>
        private string _code = string.Empty;

        private int _lineId;

        private string _object = string.Empty;

        private int _logInst;

        /// <summary>
        /// Defaults to today's date, so a new row already passes the date part of IsRowFilled.
        /// </summary>
        private DateTime _u_Date = DateTime.Today;

        /// <summary>
        /// Both times start at DateTime.MinValue; whether that pair is a valid range is decided by
        /// CalendarTemplateTools.ValidateTimeRange.
        /// </summary>
        private DateTime _u_FromTime = DateTime.MinValue;

        private DateTime _u_ToTime = DateTime.MinValue;

        private string _u_Remarks = string.Empty;

        private string _u_TemplateCode = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and add no setup of
        /// their own.
        /// </summary>
        public CalendarTemplateWorkingHoursExceptions(bool master)
          : base(master)
        {
        }

        public CalendarTemplateWorkingHoursExceptions(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public CalendarTemplateWorkingHoursExceptions(bool master, IUDOBean masterbean)
          : base(master, masterbean)
        {
        }

        #endregion

        /// <summary>
        /// Computed on each read with no backing field and no changed event, so it never sets
        /// NeedUpdate.
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                // Turns the zero-based CurrentPos into a one-based label, e.g. CurrentPos 0 gives
                // "1".
                return (CurrentPos + 1).ToString();
            }
        }

        public override void InitChild()
        {
            // Links the DS_RowNo property to the dynamic field name "CTL2_RowNo".
            List_DynamicFields.Add("DS_RowNo", "CTL2_RowNo");
        }

        public override bool IsRowFilled()
        {
            // A row is filled only if the date is neither MinValue nor MaxValue, the from and to
            // times pass ValidateTimeRange, and the remarks are neither null nor empty; with the
            // default today's date, a fresh row still fails on its empty remarks.
            return U_Date != DateTime.MinValue && U_Date != DateTime.MaxValue && CalendarTemplateTools.ValidateTimeRange(U_FromTime, U_ToTime)
                && !String.IsNullOrEmpty(U_Remarks);
        }

        #region Field properties

        #region Code

        /// <summary>
        /// This event will be raised after Code changed.
        /// </summary>
        public  event EventHandler CodeChanged;

        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning the current value does nothing: no flag and no event.
                if (_code != value)
                {
                    _code = value;

                    // With RaiseEvents off, the value still changes but NeedUpdate is left
                    // untouched.
                    if (RaiseEvents) NeedUpdate = true;

                    // The event fires after the field is stored, so handlers read the new value;
                    // the null check skips the call when nothing is subscribed.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region LineId

        /// <summary>
        /// This event will be raised after LineId changed.
        /// </summary>
        public  event EventHandler LineIdChanged;

        public int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    // Same guard as Code: NeedUpdate and LineIdChanged only follow a real change
                    // while RaiseEvents is on.
                    _lineId = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Object

        /// <summary>
        /// This event will be raised after Object changed.
        /// </summary>
        public  event EventHandler ObjectChanged;

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region LogInst

        /// <summary>
        /// This event will be raised after LogInst changed.
        /// </summary>
        public  event EventHandler LogInstChanged;

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    // Same change-then-notify order as the other setters.
                    _logInst = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_Date

        /// <summary>
        /// This event will be raised after U_Date changed.
        /// </summary>
        public  event EventHandler U_DateChanged;

        public DateTime U_Date
        {
            get { return _u_Date; }
            set
            {
                // DateTime equality compares the full value, time of day included, so a differing
                // time part alone counts as a change.
                if (_u_Date != value)
                {
                    _u_Date = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (U_DateChanged != null && RaiseEvents)
                        U_DateChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_FromTime

        /// <summary>
        /// This event will be raised after U_FromTime changed.
        /// </summary>
        public  event EventHandler U_FromTimeChanged;

        
        /// <summary>
        /// Only U_FromTime and U_ToTime carry the TimeType attribute; both are checked together as
        /// a range in IsRowFilled.
        /// </summary>
        [TimeType()]
        public DateTime U_FromTime
        {
            get { return _u_FromTime; }
            set
            {
                if (_u_FromTime != value)
                {
                    _u_FromTime = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (U_FromTimeChanged != null && RaiseEvents)
                        U_FromTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_ToTime

        /// <summary>
        /// This event will be raised after U_ToTime changed.
        /// </summary>
        public  event EventHandler U_ToTimeChanged;

        [TimeType()]
        public DateTime U_ToTime
        {
            get { return _u_ToTime; }
            set
            {
                // Changing either end of the range can switch IsRowFilled, since the pair is
                // checked together.
                if (_u_ToTime != value)
                {
                    _u_ToTime = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (U_ToTimeChanged != null && RaiseEvents)
                        U_ToTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_Remarks

        /// <summary>
        /// This event will be raised after U_Remarks changed.
        /// </summary>
        public  event EventHandler U_RemarksChanged;

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // Setting remarks to null from empty counts as a change, and IsRowFilled treats
                // both alike as not filled.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (U_RemarksChanged != null && RaiseEvents)
                        U_RemarksChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_TemplateCode

        /// <summary>
        /// This event will be raised after U_TemplateCode changed.
        /// </summary>
        public  event EventHandler U_TemplateCodeChanged;

        public string U_TemplateCode
        {
            get { return _u_TemplateCode; }
            set
            {
                if (_u_TemplateCode != value)
                {
                    // The template code is not checked by IsRowFilled, so a row can count as
                    // filled while it is empty.
                    _u_TemplateCode = value;

                    if (RaiseEvents) NeedUpdate = true;

                    if (U_TemplateCodeChanged != null && RaiseEvents)
                        U_TemplateCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #endregion
    }
}
