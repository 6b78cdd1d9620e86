/*
 * Holds employee time-record rows for operation time recording as a child-bean collection. Each
 * field setter does nothing when the new value equals the old one; otherwise it stores the value,
 * and when RaiseEvents is set it flags the row with NeedUpdate and fires that field's Changed
 * event. Read-only fields (row number, employee first and last name, duration) are registered by
 * InitChild under display keys in List_DynamicFields. Employee names come from an SAP Business One
 * EmployeesInfo object that is fetched through the company connection for Token and cached until a
 * different employee ID is asked for. Work start and end join each date field's calendar day with
 * its time field's clock time, and the duration is the difference between them.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording {
    /// <summary>
    /// Enumeration hands this instance to ChildBeansEnum, and IsRowFilled decides whether a row
    /// counts as filled.
    /// </summary>
    internal class OperationTimeRecordingEmployeeTimeRecords : ChildBeans, IOperationTimeRecordingEmployeeTimeRecords {
        #region UDO Fields

        #region DocEntry

        private int _docEntry;
        public event EventHandler DocEntryChanged;

        public int DocEntry {
            get => _docEntry;

            set {
                if (_docEntry != value) {
                    _docEntry = value;

                    // When RaiseEvents is false the value is still stored, but the row is not
                    // marked for update and no listener is told. Every setter below follows this
                    // pattern.
                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) DocEntryChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion DocEntry

        #region LineId

        private int _lineId;
        public event EventHandler LineIdChanged;

        public int LineId {
            get => _lineId;

            set {
                if (_lineId != value) {
                    _lineId = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) LineIdChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion LineId

        #region VisOrder

        private int _visOrder;
        public event EventHandler VisOrderChanged;

        public int VisOrder {
            get => _visOrder;

            set {
                if (_visOrder != value) {
                    _visOrder = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) VisOrderChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion VisOrder

        #region Object

        private string _object = String.Empty;
        public event EventHandler ObjectChanged;

        public string Object {
            get => _object;

            set {
                if (_object != value) {
                    _object = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) ObjectChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion Object

        #region LogInst

        private int _logInst;
        public event EventHandler LogInstChanged;

        public int LogInst {
            get => _logInst;

            set {
                if (_logInst != value) {
                    _logInst = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) LogInstChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion LogInst

        #region U_BaseLine

        private int _u_BaseLine;
        public event EventHandler U_BaseLineChanged;

        public int U_BaseLine {
            get => _u_BaseLine;

            set {
                if (_u_BaseLine != value) {
                    _u_BaseLine = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_BaseLineChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_BaseLine

        #region U_EmplID

        private int _u_EmplID;
        public event EventHandler U_EmplIDChanged;

        public int U_EmplID {
            get => _u_EmplID;

            set {
                if (_u_EmplID != value) {
                    _u_EmplID = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_EmplIDChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_EmplID

        #region U_DateFrom

        /// <summary>
        /// Defaults to today, so a new row's WorkStart is never DateTime.MinValue and the duration
        /// check treats it as set.
        /// </summary>
        private DateTime _u_DateFrom = DateTime.Today;
        public event EventHandler U_DateFromChanged;

        public DateTime U_DateFrom {
            get => _u_DateFrom;

            set {
                if (_u_DateFrom != value) {
                    _u_DateFrom = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_DateFromChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_DateFrom

        #region U_TimeFrom

        /// <summary>
        /// WorkStart reads only the hour, minute and second of this value; its date part is
        /// ignored.
        /// </summary>
        private DateTime _u_TimeFrom;
        public event EventHandler U_TimeFromChanged;

        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_TimeFrom {
            get => _u_TimeFrom;

            set {
                if (_u_TimeFrom != value) {
                    _u_TimeFrom = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_TimeFromChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_TimeFrom

        #region U_DateTo

        private DateTime _u_DateTo = DateTime.Today;
        public event EventHandler U_DateToChanged;

        public DateTime U_DateTo {
            get => _u_DateTo;

            set {
                if (_u_DateTo != value) {
                    _u_DateTo = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_DateToChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_DateTo

        #region U_TimeTo

        private DateTime _u_TimeTo;
        public event EventHandler U_TimeToChanged;

        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime U_TimeTo {
            get => _u_TimeTo;

            set {
                if (_u_TimeTo != value) {
                    _u_TimeTo = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_TimeToChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_TimeTo

        #region U_TeamCode

        /// <summary>
        /// Starts as null, while Object starts as an empty string.
        /// </summary>
        private String _u_TeamCode;
        public event EventHandler U_TeamCodeChanged;

        public string U_TeamCode {
            get => _u_TeamCode;

            set {
                if (_u_TeamCode != value) {
                    _u_TeamCode = value;

                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_TeamCodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion U_TeamCode

        #endregion UDO Fields

        #region Bean child & enumerator

        /// <summary>
        /// Typed enumerator over the collection, built from ChildBeansEnum with this instance as
        /// the source.
        /// </summary>
        public IEnumerator<IOperationTimeRecordingEmployeeTimeRecords> GetEnumerator() => new ChildBeansEnum<IOperationTimeRecordingEmployeeTimeRecords>(this);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion Bean child & enumerator

        #region Methods

        /// <summary>
        /// Cached employee record for the last ID passed to GetEmployeeData; it is replaced when
        /// the ID changes.
        /// </summary>
        private SAPbobsCOM.EmployeesInfo _empl;

        /// <summary>
        /// One-based row number built from the zero-based CurrentPos, so position 0 shows "1".
        /// </summary>
        public string DS_RowNo { get { return (CurrentPos + 1).ToString(); } }

        /// <summary>
        /// Empty when no employee is set (ID 0). Otherwise it loads the record through
        /// GetEmployeeData, which queries again only if the ID differs from the cached one.
        /// </summary>
        public string FirstName {
            get {
                if (U_EmplID != 0) {
                    GetEmployeeData(U_EmplID);
                    return _empl.FirstName;
                }
                return "";
            }
        }

        public string LastName {
            get {
                if (U_EmplID != 0) {
                    GetEmployeeData(U_EmplID);
                    return _empl.LastName;
                }
                return "";
            }
        }

        /// <summary>
        /// Zero when either end is DateTime.MinValue. For example, a start of 08:00:00 and an end
        /// of 17:30:00 on the same day give 9 hours 30 minutes. An end before the start gives a
        /// negative span.
        /// </summary>
        public TimeSpan WorkDuration {
            get {
                if (WorkStart == DateTime.MinValue
                    || WorkEnd == DateTime.MinValue) {
                    return TimeSpan.Zero;
                }
                return WorkEnd - WorkStart;
            }
        }

        public DateTime WorkStart {
            get
            {
                // Returns MinValue unchanged so that WorkDuration can treat the start as unset.
                if (U_DateFrom == DateTime.MinValue)
                    return U_DateFrom;

                // Takes the year, month and day from U_DateFrom and the clock time from
                // U_TimeFrom, so a date D with a time of 08:15:00 gives D 08:15:00. Milliseconds
                // are dropped.
                return new DateTime(U_DateFrom.Year, U_DateFrom.Month, U_DateFrom.Day, U_TimeFrom.Hour, U_TimeFrom.Minute, U_TimeFrom.Second);
            }
        }

        public DateTime WorkEnd {
            get
            {

                if (U_DateTo == DateTime.MinValue)
                    return U_DateTo;

                // Built the same way as WorkStart, from U_DateTo's day and U_TimeTo's clock time.
                return new DateTime(U_DateTo.Year, U_DateTo.Month, U_DateTo.Day, U_TimeTo.Hour, U_TimeTo.Minute, U_TimeTo.Second);
            }
        }

        public string Duration {
            get {
                if (U_EmplID == 0)
                    return "";
                // Hours are the total across days rather than wrapping at 24, so 1 day 2 h 5 min 9
                // s formats as "26:05:09". Minutes and seconds are padded to two digits.
                return string.Format("{0}:{1:D2}:{2:D2}", WorkDuration.Days * 24 + WorkDuration.Hours, WorkDuration.Minutes, WorkDuration.Seconds);
            }
        }

        /// <summary>
        /// All three constructors only pass their arguments to the ChildBeans base.
        /// </summary>
        public OperationTimeRecordingEmployeeTimeRecords(bool master) : base(master) { }
        public OperationTimeRecordingEmployeeTimeRecords(ChildBeans childBeans) : base(childBeans) { }
        public OperationTimeRecordingEmployeeTimeRecords(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Adds no checks of its own; the result comes from the base class.
        /// </summary>
        public override bool BeforeAdd() {
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate() {
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Maps each computed property name to its display key. DS_RowNo is published as "RowNoDs",
        /// and the others keep their own names.
        /// </summary>
        public override void InitChild() {
            List_DynamicFields.Add("DS_RowNo", "RowNoDs");
            List_DynamicFields.Add("FirstName", "FirstName");
            List_DynamicFields.Add("LastName", "LastName");
            List_DynamicFields.Add("Duration", "Duration");
        }

        /// <summary>
        /// A row counts as filled only when an employee ID is set. Dates, times or a team code on
        /// their own do not count.
        /// </summary>
        public override bool IsRowFilled() {
            if (U_EmplID != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Loads the employee record only when nothing is cached or the cached EmployeeID differs
        /// from emplId, so repeated reads of the names for one employee reuse a single object.
        /// </summary>
        private void GetEmployeeData(int emplId) {
            bool refrehs = false;
            if (_empl == null) refrehs = true;
            else if (_empl.EmployeeID != emplId) { refrehs = true; }

            if (refrehs) {
                // Releases the previous COM object before the field is pointed at a new one, so
                // the old reference is not left held.
                COMObjectTool.ReleaseCOMObject(_empl);
                // Creates the business object from the company that ConnectionHolder returns for
                // this row's Token, then GetByKey fills it with the record for emplId.
                _empl = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oEmployeesInfo) as EmployeesInfo;
                _empl.GetByKey(emplId);
            }
        }

        #endregion Methods
    }
}
