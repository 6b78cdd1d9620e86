/*
 * Holds the subgroup rows that belong to an item property group, as a ChildBeans collection. Every
 * property setter follows one pattern: a different value is stored, and only when RaiseEvents is
 * true is the row marked with NeedUpdate and the matching changed event raised. The same object is
 * enumerated through ChildBeansEnum over itself and read at CurrentPos. From that position it
 * derives a one-based DS_RowNumber, which InitChild registers as a dynamic field. A row counts as
 * filled only when it has a subgroup code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using NLog;

using PostSharp.Patterns.Diagnostics;
using System.Dynamic;
using CylaLia.ProcessForce.API.Exceptions;
#pragma warning disable CS1591
namespace CylaLia.ProcessForce.API.Documents.ItemPropertyGroup
{
    internal class ItemPropertyGroupSubgroups : ChildBeans, IItemPropertyGroupSubgroups
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading Code on a fresh row never yields
        /// null. Assigning null later still counts as a change.
        /// </summary>
        private string _code = string.Empty;

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                // An equal value returns at once, so neither NeedUpdate nor CodeChanged fires.
                // When RaiseEvents is false, the new value is still stored, but the row is not
                // marked for update and no event is raised.
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    // The null check lets the setter run with no subscribers, since invoking a
                    // null delegate would throw.
                    if (CodeChanged != null && RaiseEvents == true)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CodeChanged;
        /// <summary>
        /// Defaults to 0, so setting 0 on a new row is treated as no change and leaves NeedUpdate
        /// untouched.
        /// </summary>
        private int _lineId ;

        public int LineId
        {
            get
            {
                return _lineId;
            }

            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (LineIdChanged != null && RaiseEvents == true)
                    {
                        LineIdChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LineIdChanged;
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
                    _object = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (ObjectChanged != null && RaiseEvents == true)
                    {
                        ObjectChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler ObjectChanged;
        /// <summary>
        /// Same change-detection rule as the other properties; only a value different from the
        /// stored one is written and reported.
        /// </summary>
        private int _logInst ;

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
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (LogInstChanged != null && RaiseEvents == true)
                    {
                        LogInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LogInstChanged;
        private string _u_SubGrpCode = string.Empty;

        public string U_SubGrpCode
        {
            get
            {
                return _u_SubGrpCode;
            }

            set
            {
                if (_u_SubGrpCode != value)
                {
                    _u_SubGrpCode = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (U_SubGrpCodeChanged != null && RaiseEvents == true)
                    {
                        U_SubGrpCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_SubGrpCodeChanged;
        private string _u_SubGrpName = string.Empty;

        public string U_SubGrpName
        {
            get
            {
                return _u_SubGrpName;
            }

            set
            {
                if (_u_SubGrpName != value)
                {
                    _u_SubGrpName = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (U_SubGrpNameChanged != null && RaiseEvents == true)
                    {
                        U_SubGrpNameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_SubGrpNameChanged;
        private string _u_SubGrpDescription = string.Empty;

        public string U_SubGrpDescription
        {
            get
            {
                return _u_SubGrpDescription;
            }

            set
            {
                if (_u_SubGrpDescription != value)
                {
                    _u_SubGrpDescription = value;
                    if (RaiseEvents == true)
                    {
                        this.NeedUpdate = true;
                    }
                    if (U_SubGrpDescriptionChanged != null && RaiseEvents == true)
                    {
                        U_SubGrpDescriptionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_SubGrpDescriptionChanged;

        /// <summary>
        /// The new modifier hides the base enumerator and returns the rows typed as
        /// IItemPropertyGroupSubgroups, so foreach over this class gets the interface type.
        /// </summary>
        public new IEnumerator<IItemPropertyGroupSubgroups> GetEnumerator()
        {
            return new ChildBeansEnum<IItemPropertyGroupSubgroups>(this);
        }
        /// <summary>
        /// The non-generic interface form forwards to the typed enumerator, so both ways of
        /// iterating walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <summary>
        /// Turns the zero-based cursor into a one-based display string, e.g. CurrentPos 0 gives "1"
        /// and CurrentPos 4 gives "5". It is recomputed on each read.
        /// </summary>
        public string DS_RowNumber => (CurrentPos + 1).ToString();


        public ItemPropertyGroupSubgroups(CylaLia.ProcessForce.API.Core.ChildBeans childBeans) : base(childBeans)
        {
           
        }
        public ItemPropertyGroupSubgroups(bool master) : base(master) { }
        public ItemPropertyGroupSubgroups(bool master,IUDOBean masterbean) : base(master, masterbean)
        {

        }

    public override void InitChild()
        {
            // Maps the DS_RowNumber property name to "RowNoDs" in List_DynamicFields, and does so
            // before the base initialisation runs.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            base.InitChild();
        }
        public override bool IsRowFilled()
        {
            // Only U_SubGrpCode decides this, so a row with Code or a name set but an empty or
            // null subgroup code is reported as not filled.
            return !string.IsNullOrEmpty(U_SubGrpCode);
           
        }
    }
}
