/*
 * Holds one row of an employee calendar's working-hours exceptions: a date, a from/to time pair,
 * remarks and link fields. Each property setter stores a new value only when it differs from the
 * old one. When RaiseEvents is on, it then sets NeedUpdate and fires that property's Changed
 * event. The base ChildBeans supplies the row position, enumeration and the dynamic-field map.
 * InitChild adds the row-number field to that map, and IsRowFilled decides whether the row holds
 * enough data to count as filled.
 */
#pragma warning disable

using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
    internal class EmployeeCalendarWorkingHoursExceptions : ChildBeans, IEmployeeCalendarWorkingHoursExceptions
    {
        /// <summary>
        /// Wraps this object in ChildBeansEnum, so foreach yields typed rows; the new modifier
        /// hides the base enumerator.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<IEmployeeCalendarWorkingHoursExceptions> GetEnumerator() { return new ChildBeansEnum<IEmployeeCalendarWorkingHoursExceptions>(this); }
        /// <summary>
        /// The non-generic path forwards to the typed enumerator, so both kinds of enumeration walk
        /// the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public string DS_RowNo
        {
            // CurrentPos is zero-based, so position 0 is shown as "1"; nothing is stored for this
            // value.
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// All setters follow this pattern: assigning an equal value does nothing, and with
        /// RaiseEvents off the value still changes but NeedUpdate and the event are left untouched.
        /// </summary>
        string _code = string.Empty; public event EventHandler CodeChanged; public string Code { get { return _code; } set { if (_code != value) { _code = value; if (RaiseEvents) NeedUpdate = true; if (CodeChanged != null && RaiseEvents) CodeChanged(this, System.EventArgs.Empty); } } }
        int _lineId; public event EventHandler LineIdChanged; public int LineId { get { return _lineId; } set { if (_lineId != value) { _lineId = value; if (RaiseEvents) NeedUpdate = true; if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, System.EventArgs.Empty); } } }
        string _object = string.Empty; public event EventHandler ObjectChanged; public string Object { get { return _object; } set { if (_object != value) { _object = value; if (RaiseEvents) NeedUpdate = true; if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, System.EventArgs.Empty); } } }
        int _logInst; public event EventHandler LogInstChanged; public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (RaiseEvents) NeedUpdate = true; if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, System.EventArgs.Empty); } } }
        /// <summary>
        /// Defaults to today's date, while both times default to DateTime.MinValue.
        /// </summary>
        System.DateTime _u_Date = System.DateTime.Today; public event EventHandler U_DateChanged; public System.DateTime U_Date { get { return _u_Date; } set { if (_u_Date != value) { _u_Date = value; if (RaiseEvents) NeedUpdate = true; if (U_DateChanged != null && RaiseEvents) U_DateChanged(this, System.EventArgs.Empty); } } }
        System.DateTime _u_FromTime = System.DateTime.MinValue; public event EventHandler U_FromTimeChanged; [CylaLia.Core.DI.Attributes.TimeType] public System.DateTime U_FromTime { get { return _u_FromTime; } set { if (_u_FromTime != value) { _u_FromTime = value; if (RaiseEvents) NeedUpdate = true; if (U_FromTimeChanged != null && RaiseEvents) U_FromTimeChanged(this, System.EventArgs.Empty); } } }
        System.DateTime _u_ToTime = System.DateTime.MinValue; public event EventHandler U_ToTimeChanged; [CylaLia.Core.DI.Attributes.TimeType] public System.DateTime U_ToTime { get { return _u_ToTime; } set { if (_u_ToTime != value) { _u_ToTime = value; if (RaiseEvents) NeedUpdate = true; if (U_ToTimeChanged != null && RaiseEvents) U_ToTimeChanged(this, System.EventArgs.Empty); } } }
        string _u_Remarks = string.Empty; public event EventHandler U_RemarksChanged; public string U_Remarks { get { return _u_Remarks; } set { if (_u_Remarks != value) { _u_Remarks = value; if (RaiseEvents) NeedUpdate = true; if (U_RemarksChanged != null && RaiseEvents) U_RemarksChanged(this, System.EventArgs.Empty); } } }
        string _u_ParentCode = string.Empty; public event EventHandler U_ParentCodeChanged; public string U_ParentCode { get { return _u_ParentCode; } set { if (_u_ParentCode != value) { _u_ParentCode = value; if (RaiseEvents) NeedUpdate = true; if (U_ParentCodeChanged != null && RaiseEvents) U_ParentCodeChanged(this, System.EventArgs.Empty); } } }

        public EmployeeCalendarWorkingHoursExceptions(bool master)
             : base(master)
        {
        }
        public EmployeeCalendarWorkingHoursExceptions(ChildBeans childBeans)
            : base(childBeans)
        {
        }
        public EmployeeCalendarWorkingHoursExceptions(bool master, IUDOBean masterbean)
             : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Registers DS_RowNo under the name "ECL2_RowNo" in List_DynamicFields.
            List_DynamicFields.Add("DS_RowNo", "ECL2_RowNo");
        }
        public override bool IsRowFilled()
        {
            // All four checks must pass. A new row's date defaults to today and passes the first
            // two checks, but empty remarks alone still make it return false.
            if (U_Date != DateTime.MinValue &&
                U_Date != DateTime.MaxValue &&
                EmployeeCalendarTools.ValidateTimeRange(U_FromTime, U_ToTime) &&
                !string.IsNullOrEmpty(U_Remarks))
                return true;

            return false;
        }
    }
}
#pragma warning restore
