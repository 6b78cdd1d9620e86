/*
 * Represents the resource rows of a capacity calendar as a child collection, each row holding a
 * code, line id, object, log instance, calendar code, resource code and resource remarks. Every
 * setter follows one pattern: an unchanged value is ignored, and a new value is stored and then,
 * only while RaiseEvents is true, flags NeedUpdate and raises that property's change event. The
 * bindings region adds read-only display values, a one-based row number and a resource name.
 * InitChild registers these as dynamic fields, and IsRowFilled judges a row by its resource code
 * alone.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    internal class CapacityCalendarResources : ChildBeans, ICapacityCalendarResources
    {

        /// <summary>
        /// Starts as string.Empty, so the getter returns an empty string rather than null until
        /// something assigns null.
        /// </summary>
        private string _code = string.Empty;
        public event System.EventHandler CodeChanged;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // A value equal to the stored one is a no-op: no NeedUpdate flag and no event.
                // Strings compare by value here.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the new value is still stored, but the row is not
                    // marked for update.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // Uses the same RaiseEvents gate as NeedUpdate, and the null check skips the
                    // call when no handler is attached.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private int _lineId;
        public event System.EventHandler LineIdChanged;
        public int LineId
        {
            get
            {
                return _lineId;
            }
            set
            {
                // Integer version of the pattern. Changing LineId from 0 to 5 flags an update, and
                // setting 5 again does nothing.
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private string _object = string.Empty;
        public event System.EventHandler ObjectChanged;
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
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private int _logInst;
        public event System.EventHandler LogInstChanged;
        public int LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private string _u_CalCode = string.Empty;
        public event System.EventHandler U_CalCodeChanged;
        public string U_CalCode
        {
            get
            {
                return _u_CalCode;
            }
            set
            {
                if (_u_CalCode != value)
                {
                    _u_CalCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_CalCodeChanged != null && RaiseEvents)
                        U_CalCodeChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private string _u_RscCode = string.Empty;
        public event System.EventHandler U_RscCodeChanged;
        public string U_RscCode
        {
            get
            {
                return _u_RscCode;
            }
            set
            {
                if (_u_RscCode != value)
                {
                    _u_RscCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_RscCodeChanged != null && RaiseEvents)
                        U_RscCodeChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        private string _u_RscRemarks = string.Empty;
        public event System.EventHandler U_RscRemarksChanged;
        public string U_RscRemarks
        {
            get
            {
                return _u_RscRemarks;
            }
            set
            {
                if (_u_RscRemarks != value)
                {
                    _u_RscRemarks = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_RscRemarksChanged != null && RaiseEvents)
                        U_RscRemarksChanged.Invoke(this, System.EventArgs.Empty);
                }
            }
        }


        public CapacityCalendarResources(ChildBeans childBeans) : base(childBeans)
        {
        }


        public CapacityCalendarResources(bool master) : base(master)
        {
        }

        public CapacityCalendarResources(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Hides the base enumerator to yield rows typed as ICapacityCalendarResources through
        /// ChildBeansEnum over this collection.
        /// </summary>
        public new IEnumerator<ICapacityCalendarResources> GetEnumerator() => new ChildBeansEnum<ICapacityCalendarResources>(this);
        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both kinds of foreach take the
        /// same path.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        #region BINDINGS


        public string DS_RowNumber
        {
            get
            {
                // CurrentPos is zero-based, so position 0 shows as "1" and position 4 as "5".
                return (base.CurrentPos + 1).ToString();
            }
        }

        public string DS_RscName
        {
            get
            {
                // A null or empty resource code returns an empty name without calling the lookup.
                if (string.IsNullOrEmpty(U_RscCode))
                {
                    return string.Empty;
                }
                // The name is looked up through Token on every read, with no caching in this
                // class.
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceName(this.Token, this.U_RscCode);

            }
        }


        public override void InitChild()
        {
            // Maps the binding property names to their dynamic field names. Both are added before
            // base.InitChild runs.
            this.List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            this.List_DynamicFields.Add("DS_RscName", "RscNameDs");
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // Only the resource code decides filling. A row with remarks or a calendar code but no
            // resource code counts as empty.
            if (!string.IsNullOrEmpty(U_RscCode))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
