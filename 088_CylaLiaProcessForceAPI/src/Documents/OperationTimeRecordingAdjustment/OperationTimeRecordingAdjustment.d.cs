/*
 * Represents one employee time-recording row inside a time recording adjustment document, as a
 * child bean held in a row collection. Every stored property follows the same setter pattern: an
 * unchanged value is ignored, and a changed value is stored and, only while RaiseEvents is true,
 * sets NeedUpdate and fires that property's Changed event. Read-only properties build display
 * values from the stored fields: a one-based row number, employee first and last names read
 * through a cached SAP Business One EmployeesInfo object, and the work start, end and duration.
 * InitChild registers four of these names in List_DynamicFields.
 */
#pragma warning disable CS8102

using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    /// <summary>
    /// The bean also serves as its own row collection: enumerating it walks the rows through
    /// ChildBeansEnum, typed to the employees time recordings interface.
    /// </summary>
    internal class OperationTimeRecordingAdjustmentemployeesTimeRecordings : ProcessForce.API.Core.ChildBeans, IOperationTimeRecordingAdjustmentEmployeesTimeRecordings
    {
        public event EventHandler DocEntryChanged;
        private int _docEntry;

        public int DocEntry
        {
            get
            {
                return this._docEntry;
            }
            set
            {
                // Assigning the value already held does nothing at all, so it neither marks the
                // row for update nor raises DocEntryChanged; every other setter below uses the
                // same check.
                if ((this._docEntry != value))
                {
                    this._docEntry = value;
                    // NeedUpdate is set only while RaiseEvents is true, so values assigned with
                    // events switched off leave the row's update flag as it was.
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (DocEntryChanged != null && RaiseEvents)
                    {
                        DocEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler LineIdChanged;
        private int _lineId;

        public int LineId
        {
            get
            {
                return this._lineId;
            }
            set
            {
                if ((this._lineId != value))
                {
                    this._lineId = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (LineIdChanged != null && RaiseEvents)
                    {
                        LineIdChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler VisOrderChanged;
        private int _visOrder;

        public int VisOrder
        {
            get
            {
                return this._visOrder;
            }
            set
            {
                if ((this._visOrder != value))
                {
                    this._visOrder = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (VisOrderChanged != null && RaiseEvents)
                    {
                        VisOrderChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler ObjectChanged;
        /// <summary>
        /// Starts as an empty string, while _u_TeamCode starts as null, so code reading these two
        /// fields must handle different defaults.
        /// </summary>
        private string _object = string.Empty;

        public string Object
        {
            get
            {
                return this._object;
            }
            set
            {
                if ((this._object != value))
                {
                    this._object = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (ObjectChanged != null && RaiseEvents)
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler LogInstChanged;
        private int _logInst;

        public int LogInst
        {
            get
            {
                return this._logInst;
            }
            set
            {
                if ((this._logInst != value))
                {
                    this._logInst = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (LogInstChanged != null && RaiseEvents)
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_BaseLineChanged;
        private int _u_BaseLine;

        public int U_BaseLine
        {
            get
            {
                return this._u_BaseLine;
            }
            set
            {
                if ((this._u_BaseLine != value))
                {
                    this._u_BaseLine = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_BaseLineChanged != null && RaiseEvents)
                    {
                        U_BaseLineChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_EmplIDChanged;
        private int _u_EmplID;

        public int U_EmplID
        {
            get
            {
                return this._u_EmplID;
            }
            set
            {
                if ((this._u_EmplID != value))
                {
                    this._u_EmplID = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_EmplIDChanged != null && RaiseEvents)
                    {
                        U_EmplIDChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_DateFromChanged;
        /// <summary>
        /// Defaults to today's date rather than DateTime.MinValue, so a new row already has a
        /// WorkStart at midnight today and is not treated as unset by WorkDuration.
        /// </summary>
        private DateTime _u_DateFrom = DateTime.Today;

        public DateTime U_DateFrom
        {
            get
            {
                return this._u_DateFrom;
            }
            set
            {
                if ((this._u_DateFrom != value))
                {
                    this._u_DateFrom = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_DateFromChanged != null && RaiseEvents)
                    {
                        U_DateFromChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_TimeFromChanged;
        /// <summary>
        /// Left at default(DateTime), whose time of day is 00:00:00, so a row without a time-from
        /// starts at midnight on U_DateFrom.
        /// </summary>
        private DateTime _u_TimeFrom;

        [TimeType()]
        public DateTime U_TimeFrom
        {
            get
            {
                return this._u_TimeFrom;
            }
            set
            {
                if ((this._u_TimeFrom != value))
                {
                    this._u_TimeFrom = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_TimeFromChanged != null && RaiseEvents)
                    {
                        U_TimeFromChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_DateToChanged;
        /// <summary>
        /// Also defaults to today, so a new row's WorkEnd is today at the hour, minute and second
        /// of U_TimeTo.
        /// </summary>
        private DateTime _u_DateTo = DateTime.Today;

        public DateTime U_DateTo
        {
            get
            {
                return this._u_DateTo;
            }
            set
            {
                if ((this._u_DateTo != value))
                {
                    this._u_DateTo = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_DateToChanged != null && RaiseEvents)
                    {
                        U_DateToChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_TimeToChanged;
        /// <summary>
        /// Only the hour, minute and second of this value are read, by WorkEnd; its date part is
        /// never used.
        /// </summary>
        private DateTime _u_TimeTo;

        [TimeType()]
        public DateTime U_TimeTo
        {
            get
            {
                return this._u_TimeTo;
            }
            set
            {
                if ((this._u_TimeTo != value))
                {
                    this._u_TimeTo = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_TimeToChanged != null && RaiseEvents)
                    {
                        U_TimeToChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_TeamCodeChanged;
        private string _u_TeamCode;

        public string U_TeamCode
        {
            get
            {
                return this._u_TeamCode;
            }
            set
            {
                if ((this._u_TeamCode != value))
                {
                    this._u_TeamCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (U_TeamCodeChanged != null && RaiseEvents)
                    {
                        U_TeamCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// The enumerator is built over this bean itself, not over a separate list.
        /// </summary>
        public System.Collections.Generic.IEnumerator<IOperationTimeRecordingAdjustmentEmployeesTimeRecordings> GetEnumerator()
        {
            return new ProcessForce.API.Core.ChildBeansEnum<IOperationTimeRecordingAdjustmentEmployeesTimeRecordings>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        public OperationTimeRecordingAdjustmentemployeesTimeRecordings(bool master) : base(master)
        {
        }

        public OperationTimeRecordingAdjustmentemployeesTimeRecordings(CylaLia.ProcessForce.API.Core.ChildBeans childBeans) : base(childBeans)
        {
        }

        public OperationTimeRecordingAdjustmentemployeesTimeRecordings(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean) : base(master, masterbean)
        {
        }
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }
        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }
        public override void InitChild()
        {
            // The base initialisation runs before the four display properties are added to
            // List_DynamicFields.
            base.InitChild();
            this.List_DynamicFields.Add("DS_RowNo", "RowNoDs");
            this.List_DynamicFields.Add("FirstName", "FirstName");
            this.List_DynamicFields.Add("LastName", "LastName");
            this.List_DynamicFields.Add("Duration", "Duration");
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only when an employee ID is set; dates, times and team code
            // have no effect on this test.
            if ((this.U_EmplID != 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Cached employee master record that FirstName and LastName share, so reading both names
        /// for the same employee loads the record once.
        /// </summary>
        private SAPbobsCOM.EmployeesInfo _empl;

        /// <summary>
        /// Gets the employee data.
        /// </summary>
        /// <param name="emplId">The empl identifier.</param>
        private void GetEmployeeData(int emplId)
        {
            // A reload is needed when nothing has been loaded yet or when the cached record
            // belongs to a different employee than emplId.
            var checkCOM = false;
            if (this._empl == null)
            {
                checkCOM = true;
            }
            else
            {
                if (this._empl.EmployeeID != emplId)
                {
                    checkCOM = true;
                }
            }

            if (checkCOM)
            {
                // The previous COM object is released before the field is overwritten with a new
                // business object.
                COMObjectTool.ReleaseCOMObject(this._empl);
                // The business object comes from the company connection for this bean's Token and
                // is then positioned on the employee by GetByKey.
                this._empl = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oEmployeesInfo);
                this._empl.GetByKey(emplId);
            }
        }

        public string DS_RowNo
        {
            get
            {
                // CurrentPos is zero-based, so the first row shows "1" and the fifth row shows
                // "5".
                return ((CurrentPos + 1)).ToString();
            }
        }

        public string FirstName
        {
            get
            {
                // An employee ID of 0 returns an empty string straight away, without creating or
                // touching the cached COM object.
                if (this.U_EmplID != 0)
                {
                    this.GetEmployeeData(this.U_EmplID);
                    return this._empl.FirstName;
                }
                else
                {
                    return "";
                }
            }
        }

        public string LastName
        {
            get
            {
                // Uses the same cache as FirstName, so alternating between rows with different
                // employees reloads the record on each switch.
                if (this.U_EmplID != 0)
                {
                    this.GetEmployeeData(this.U_EmplID);
                    return this._empl.LastName;
                }
                else
                {
                    return "";
                }
            }
        }

        public TimeSpan WorkDuration
        {
            get
            {
                // If either end is unset, the result is zero. WorkStart or WorkEnd is MinValue
                // only when its date field is MinValue, so a missing time alone still gives a
                // duration.
                if (WorkStart == DateTime.MinValue || WorkEnd == DateTime.MinValue)
                {
                    return TimeSpan.Zero;
                }
                // Subtracting start from end can give a negative span when the end lies before the
                // start.
                return WorkEnd - WorkStart;
            }
        }

        public DateTime WorkStart
        {
            get
            {
                // A MinValue date is passed through unchanged rather than combined with the time,
                // which keeps the unset marker that WorkDuration tests for.
                if (U_DateFrom == DateTime.MinValue)
                {
                    return U_DateFrom;
                }
                // Combines the calendar day of U_DateFrom with the hour, minute and second of
                // U_TimeFrom and drops any milliseconds; a date-from on the 3rd with a time-from
                // of 14:05:09 gives 14:05:09 on the 3rd.
                return new DateTime(U_DateFrom.Year, U_DateFrom.Month, U_DateFrom.Day, U_TimeFrom.Hour, U_TimeFrom.Minute, U_TimeFrom.Second);
            }
        }

        public DateTime WorkEnd
        {
            get
            {
                if (U_DateTo == DateTime.MinValue)
                {
                    return U_DateTo;
                }
                // Built the same way as WorkStart, from the date part of U_DateTo and the time of
                // day of U_TimeTo.
                return new DateTime(U_DateTo.Year, U_DateTo.Month, U_DateTo.Day, U_TimeTo.Hour, U_TimeTo.Minute, U_TimeTo.Second);
            }
        }

        public string Duration
        {
            get
            {
                // Rows without an employee show no duration, even when their dates and times are
                // set.
                if (this.U_EmplID == 0)
                {
                    return "";
                }
                // Whole days are folded into the hour count, so the hours can exceed 24: 1 day, 2
                // hours, 5 minutes and 7 seconds formats as "26:05:07". Negative spans keep their
                // sign in each part, so minus 1 hour 30 minutes gives "-1:-30:00".
                return string.Format("{0}:{1:D2}:{2:D2}", WorkDuration.Days * 24 + WorkDuration.Hours, WorkDuration.Minutes, WorkDuration.Seconds);
            }
        }
    }
}
