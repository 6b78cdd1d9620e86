/*
 * Holds one employee line of a work registration: which employee worked, from which start date and
 * time to which end date and time, and a quality-time figure. Every stored property's setter keeps
 * the new value. When RaiseEvents is on, it also sets NeedUpdate and raises that property's change
 * event if there is a subscriber. The DS_ properties are computed for display: a row number, names
 * fetched through EmployeeTools, and the employee id as text. InitChild registers them under short
 * field names. IsRowFilled decides whether the row counts as complete, and CalculateMinutes
 * measures its time span.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    internal class WorkRegistrationEmployees : ChildBeans, IWorkRegistrationEmployees
    {
        public event EventHandler CodeChanged;
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (_code != value)
                {
                    // The value is stored even when RaiseEvents is off, but then NeedUpdate is
                    // left as it was and no event fires. Every other stored property below follows
                    // this same pattern.
                    _code = value; if (RaiseEvents) NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;
        private Int32 _lineId;
        public Int32 LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value; if (RaiseEvents) NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
        private string _object = string.Empty;
        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object != value)
                {
                    _object = value; if (RaiseEvents) NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
        private Int32 _logInst;
        public Int32 LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value; if (RaiseEvents) NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_EmpIdChanged;
        private Int32 _u_EmpId;
        public Int32 U_EmpId
        {
            get
            {
                return _u_EmpId;
            }
            set
            {
                if (_u_EmpId != value)
                {
                    _u_EmpId = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_EmpIdChanged != null && RaiseEvents)
                        U_EmpIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StartDateChanged;
        /// <summary>
        /// All four date and time fields start at DateTime.Today. A fresh row therefore has equal
        /// start and end moments, passes the date checks in IsRowFilled once an employee is set,
        /// and CalculateMinutes gives 0.
        /// </summary>
        private DateTime _u_StartDate = DateTime.Today;
        public DateTime U_StartDate
        {
            get
            {
                return _u_StartDate;
            }
            set
            {
                if (_u_StartDate != value)
                {
                    _u_StartDate = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_StartDateChanged != null && RaiseEvents)
                        U_StartDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StartTimeChanged;
        private DateTime _u_StartTime = DateTime.Today;

        /// <summary>
        /// IsRowFilled compares this whole DateTime with U_EndTime, date part included.
        /// CalculateMinutes reads only its Hour and Minute.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_StartTime
        {
            get
            {
                return _u_StartTime;
            }
            set
            {
                if (_u_StartTime != value)
                {
                    _u_StartTime = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_StartTimeChanged != null && RaiseEvents)
                        U_StartTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_EndDateChanged;
        private DateTime _u_EndDate = DateTime.Today;
        public DateTime U_EndDate
        {
            get
            {
                return _u_EndDate;
            }
            set
            {
                if (_u_EndDate != value)
                {
                    _u_EndDate = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_EndDateChanged != null && RaiseEvents)
                        U_EndDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_EndTimeChanged;
        private DateTime _u_EndTime = DateTime.Today;

        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_EndTime
        {
            get
            {
                return _u_EndTime;
            }
            set
            {
                if (_u_EndTime != value)
                {
                    _u_EndTime = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_EndTimeChanged != null && RaiseEvents)
                        U_EndTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_QualityTimeChanged;
        private Int32 _u_QualityTime;
        public Int32 U_QualityTime
        {
            get
            {
                return _u_QualityTime;
            }
            set
            {
                if (_u_QualityTime != value)
                {
                    _u_QualityTime = value; if (RaiseEvents) NeedUpdate = true;
                    if (U_QualityTimeChanged != null && RaiseEvents)
                        U_QualityTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public WorkRegistrationEmployees(bool master) : base(master) { }

        public WorkRegistrationEmployees(ChildBeans childBeans) : base(childBeans) { }

        public WorkRegistrationEmployees(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields
        /// IWorkRegistrationEmployees items through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IWorkRegistrationEmployees> GetEnumerator()
        {
            return new ChildBeansEnum<IWorkRegistrationEmployees>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards to the typed enumerator above, so both ways of
        /// enumerating walk the same items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string DsRowNum
        {
            get
            {
                // Shows CurrentPos plus one, so a CurrentPos of 0 displays as "1".
                return (CurrentPos + 1).ToString();
            }
        }
        public string DS_EmpFirstName
        {
            get
            {
                // A zero or negative id skips the lookup and gives an empty name. Otherwise each
                // read calls GetEmployeeData again with the Token and picks the "firstName" entry
                // from the result.
                if (this.U_EmpId <= 0)
                    return string.Empty;
                return EmployeeTools.GetEmployeeData(this.Token, this.U_EmpId)["firstName"];
            }
        }

        public string DS_EmpSecondName
        {
            get
            {
                // Same guard and lookup as the first name, reading the "middleName" entry.
                if (this.U_EmpId <= 0)
                    return string.Empty;
                return EmployeeTools.GetEmployeeData(this.Token, this.U_EmpId)["middleName"];
            }
        }

        public string DS_EmpLastName
        {
            get
            {
                // Same guard and lookup as the first name, reading the "lastName" entry.
                if (this.U_EmpId <= 0)
                    return string.Empty;
                return EmployeeTools.GetEmployeeData(this.Token, this.U_EmpId)["lastName"];
            }
        }

        public string DS_EmployeeId
        {
            get
            {
                // Only 0 is shown as empty text. A negative id is shown as its number, whereas the
                // name properties above blank every id of 0 or less.
                return this.U_EmpId != 0 ? this.U_EmpId.ToString() : string.Empty;
            }
            set
            {
                // Convert.ToInt32 turns a null string into 0. Text that is not a number, or is
                // outside the Int32 range, throws, and the catch then sets the id to 0. Either way
                // the change goes through the U_EmpId setter, with its NeedUpdate and event
                // handling.
                try
                {
                    this.U_EmpId = Convert.ToInt32(value);
                }
                catch
                {
                    this.U_EmpId = 0;
                }

            }
        }

        public override void InitChild()
        {
            // Maps each computed display property to a short field name. The first argument must
            // match the property name exactly.
            this.List_DynamicFields.Add("DsRowNum", "RowNoEmpDs");
            this.List_DynamicFields.Add("DS_EmpFirstName", "EmpFNmDs");
            this.List_DynamicFields.Add("DS_EmpSecondName", "EmpSNmDs");
            this.List_DynamicFields.Add("DS_EmpLastName", "EmpLNmDs");
            this.List_DynamicFields.Add("DS_EmployeeId", "EmpIdDs");
        }

        public override bool IsRowFilled()
        {
            // A row needs a positive employee id, a start day no later than the end day, and, when
            // both are on the same day, a start time no later than the end time. Start 5 Mar 10:00
            // to end 5 Mar 09:00 fails. Start 5 Mar to end 4 Mar fails. Start 5 Mar 22:00 to end 6
            // Mar 06:00 passes.
            if (this.U_EmpId> 0)
            {
                        if (!(this.IsDatesEqual(this.U_StartDate, this.U_EndDate) &&
                    this.U_StartTime > this.U_EndTime) && this.IsDateRangeValid(this.U_StartDate, this.U_EndDate))
                            return true;
            }

            return false;
        }

        private bool IsDatesEqual(DateTime start, DateTime end)
        {
            // Compares calendar parts only, so 08:00 and 23:00 on the same day count as equal
            // dates.
            if (start.Year != end.Year)
                return false;
            if (start.Month != end.Month)
                return false;
            if (start.Day != end.Day)
                return false;
            return true;
        }

        private bool IsDateRangeValid(DateTime start, DateTime end)
        {
            // Both values are cut down to midnight before comparing, so any time of day is
            // ignored. An equal start and end day is valid.
            return !(new DateTime(start.Year, start.Month, start.Day) > new DateTime(end.Year, end.Month, end.Day));
        }

        public Int32 CalculateMinutes()
        {
            // Joins the day of U_StartDate with the hour and minute of U_StartTime. Seconds are
            // forced to 0, and anything finer in either field is dropped.
            DateTime dateTime1 = new DateTime(this.U_StartDate.Year, this.U_StartDate.Month, this.U_StartDate.Day, this.U_StartTime.Hour, this.U_StartTime.Minute, 0);
            
            // The end moment is built the same way, and the difference is cast to int. For
            // example, 5 Mar 22:00 to 6 Mar 06:30 gives 510 minutes. An end before the start gives
            // a negative count.
            int minutes = (int)(new DateTime(this.U_EndDate.Year, this.U_EndDate.Month, this.U_EndDate.Day, this.U_EndTime.Hour, this.U_EndTime.Minute, 0) - dateTime1).TotalMinutes;
            return minutes;
        }
    }
}
