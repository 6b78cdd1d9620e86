/*
 * Holds one serial-number row of a licence plate document as a child bean, keeping its column
 * values in fields and exposing them through properties. Every setter except Picked's ignores an
 * assignment of an equal value. Otherwise it stores the value and, only while RaiseEvents is on,
 * sets NeedUpdate and fires the matching Changed event. The parent licence plate is reached
 * through BaseUdo, which supplies U_LplCode and the status that IsRowFilled checks. InitChild
 * numbers a new row from the highest U_LplSerialNumCode among the rows in MasterBean.Childs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    ///     Serial numbers child of the Licence Plate
    /// </summary>
    internal class LicencePlateSerialNumbers : ChildBeans, ILicencePlateSerialNumbers
    {
        #region Private Properties

        protected string _code;
        protected int _lineId;
        protected string _object;
        protected int _logInst;
        protected int _u_LplItmsCode;
        protected int _u_LplSerialNumCode;
        protected int _u_SnSysNumber;
        /// <summary>
        /// The string fields start as empty strings rather than null, so the IsNullOrEmpty checks
        /// in IsRowFilled treat an untouched row as unfilled.
        /// </summary>
        protected string _u_SnDistNumber = string.Empty;
        protected string _u_SnMnfSerial = string.Empty;
        protected string _u_SnLotNumber = string.Empty;
        private bool _picked;

        #endregion

        #region Events

        /// <summary>
        /// Each event is raised only by its own property setter, with EventArgs.Empty as the
        /// argument, and only when the value really changes while RaiseEvents is true.
        /// </summary>
        public event EventHandler CodeChanged;
        public event EventHandler LineIdChanged;
        public event EventHandler ObjectChanged;
        public event EventHandler LogInstChanged;
        public event EventHandler U_LplItmsCodeChanged;
        public event EventHandler U_LplSerialNumCodeChanged;
        public event EventHandler U_SnSysNumberChanged;
        public event EventHandler U_SnDistNumberChanged;
        public event EventHandler U_SnMnfSerialChanged;
        public event EventHandler U_SnLotNumberChanged;

        #endregion

        #region Public Properties

        public string Code
        {
            get { return _code; }
            set
            {
                // The inequality check keeps re-assigning the same value from marking the row
                // dirty. RaiseEvents gates both NeedUpdate and the event, so a value assigned
                // while it is false is stored silently and leaves the row's update state
                // untouched. The other tracked setters follow the same pattern.
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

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
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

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
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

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
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public string U_LplCode
        {
            // Read-only and not stored on the row: it is read from the parent each time. If
            // BaseUdo is not an ILicencePlate, the as-cast yields null and this getter throws
            // NullReferenceException.
            get { return (BaseUdo as ILicencePlate).U_LplCode; }
        }

        public int U_LplItmsCode
        {
            get { return _u_LplItmsCode; }
            set
            {
                if (_u_LplItmsCode != value)
                {
                    _u_LplItmsCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_LplItmsCodeChanged != null && RaiseEvents)
                        U_LplItmsCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public int U_LplSerialNumCode
        {
            get { return _u_LplSerialNumCode; }
            set
            {
                if (_u_LplSerialNumCode != value)
                {
                    _u_LplSerialNumCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_LplSerialNumCodeChanged != null && RaiseEvents)
                        U_LplSerialNumCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public int U_SnSysNumber
        {
            get { return _u_SnSysNumber; }
            set
            {
                if (_u_SnSysNumber != value)
                {
                    _u_SnSysNumber = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_SnSysNumberChanged != null && RaiseEvents)
                        U_SnSysNumberChanged(this, EventArgs.Empty);
                }
            }
        }

        public string U_SnDistNumber
        {
            get { return _u_SnDistNumber; }
            set
            {
                if (_u_SnDistNumber != value)
                {
                    _u_SnDistNumber = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_SnDistNumberChanged != null && RaiseEvents)
                        U_SnDistNumberChanged(this, EventArgs.Empty);
                }
            }
        }

        public string U_SnMnfSerial
        {
            get { return _u_SnMnfSerial; }
            set
            {
                if (_u_SnMnfSerial != value)
                {
                    _u_SnMnfSerial = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_SnMnfSerialChanged != null && RaiseEvents)
                        U_SnMnfSerialChanged(this, EventArgs.Empty);
                }
            }
        }

        public string U_SnLotNumber
        {
            get { return _u_SnLotNumber; }
            set
            {
                if (_u_SnLotNumber != value)
                {
                    _u_SnLotNumber = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_SnLotNumberChanged != null && RaiseEvents)
                        U_SnLotNumberChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Picked is not tracked like the other properties: setting it never marks the row for
        /// update and raises no event.
        /// </summary>
        public bool Picked
        {
            get { return _picked; }
            set { _picked = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans and set no fields of
        /// their own, so new rows start with empty strings and zero numbers.
        /// </summary>
        public LicencePlateSerialNumbers(bool master) : base(master)
        {
        }

        public LicencePlateSerialNumbers(bool master, IUDOBean udo) : base(master, udo)
        {
        }

        public LicencePlateSerialNumbers(ChildBeans child) : base(child)
        {
        }

        #endregion

        #region Public Methods

        public override bool IsRowFilled()
        {
            // While the parent plate is in progress, any one of lot, distribution or manufacturer
            // serial number makes the row filled, even without a system number.
            if ((BaseUdo as ILicencePlate).U_Status == LicencePlateStatusConstants.InProgess)
            {
                return !string.IsNullOrEmpty(U_SnLotNumber) || !string.IsNullOrEmpty(U_SnDistNumber) ||
                       !string.IsNullOrEmpty(U_SnMnfSerial);
            }

            // In any other status, U_SnSysNumber must also be non-zero. For example, a row with
            // system number 0 and distribution number "A" counts as filled in progress but as
            // unfilled in any other status.
            return U_SnSysNumber != 0
                ? !string.IsNullOrEmpty(U_SnLotNumber) || !string.IsNullOrEmpty(U_SnDistNumber) ||
                  !string.IsNullOrEmpty(U_SnMnfSerial)
                : false;
        }

        public override void InitChild()
        {
            base.InitChild();
            // The new row takes the next number after the highest existing code. For example,
            // sibling codes 1, 2 and 5 give 6. This assignment goes through the tracked setter, so
            // it is subject to RaiseEvents.
            U_LplSerialNumCode = GetMaxSerialNumCode() + 1;
        }

        private int GetMaxSerialNumCode()
        {
            var numbers = new List<int>();

            // Every child in the master's collection is cast to ILicencePlateSerialNumbers. A
            // child of another type would become null here and throw on the property read.
            foreach (IUDOChildBean serialNumber in MasterBean.Childs)
                numbers.Add((serialNumber as ILicencePlateSerialNumbers).U_LplSerialNumCode);

            // Max throws on an empty sequence, so with no rows the method returns 0, and the first
            // row is numbered 1.
            if (numbers.Count == 0)
                return 0;

            return numbers.Max();
        }

        /// <summary>
        /// Hides the inherited enumerator so that foreach over this object yields typed
        /// ILicencePlateSerialNumbers rows through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<ILicencePlateSerialNumbers> GetEnumerator()
        {
            return new ChildBeansEnum<ILicencePlateSerialNumbers>(this);
        }

        /// <summary>
        /// The non-generic interface member delegates to the typed enumerator, so both ways of
        /// iterating walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
