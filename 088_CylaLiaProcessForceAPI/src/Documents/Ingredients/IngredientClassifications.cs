/*
 * Holds the fields of one ingredient classification row as a child bean and tracks edits to them.
 * Each of the five property setters stores a new value only when it differs from the old one. When
 * the inherited RaiseEvents flag is set, the setter also marks the bean as needing an update and
 * fires its own change event. The read-only DS_RowNo and ClassificationName are computed on each
 * read, from the row position and a master-data lookup. InitChild registers both under short field
 * names, and IsRowFilled decides whether the row holds data.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [Log]
    internal class IngredientClassifications : ChildBeans, IIngredientClassifications, IEnumerable<IIngredientClassifications>
    {
        /// <summary>
        /// String fields start as empty rather than null, so the setters' inequality checks compare
        /// against an empty string at first; the int fields start at zero.
        /// </summary>
        private string _code = string.Empty;
        private int _lineId;
        private string _object = string.Empty;
        private int _logInst;
        private string _u_ClassCode = string.Empty;
        #region Fileds

        #region Code

        #region Property

        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                // Assigning the current value again does nothing. When RaiseEvents is false, the
                // value is still stored, but NeedUpdate is left alone and no event fires.
                if (this._code != value)
                {
                    this._code = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event

        public event EventHandler CodeChanged;

        #endregion
        #endregion

        #region LineId

        #region Property

        public int LineId
        {
            get
            {
                return this._lineId;
            }
            set
            {
                if (this._lineId != value)
                {
                    this._lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event

        public event EventHandler LineIdChanged;

        #endregion
        #endregion

        #region Object

        #region Property

        public string Object
        {
            get
            {
                return this._object;
            }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event

        public event EventHandler ObjectChanged;

        #endregion
        #endregion

        #region LogInst

        #region Property

        public int LogInst
        {
            get
            {
                return this._logInst;
            }
            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event

        public event EventHandler LogInstChanged;

        #endregion
        #endregion

        #region U_ClassCode

        #region Property

        public string U_ClassCode
        {
            get
            {
                return this._u_ClassCode;
            }
            set
            {
                // A change here also changes what ClassificationName returns and what IsRowFilled
                // reports, but only U_ClassCodeChanged is raised.
                if (this._u_ClassCode != value)
                {
                    this._u_ClassCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ClassCodeChanged != null && RaiseEvents)
                        U_ClassCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Event

        public event EventHandler U_ClassCodeChanged;

        #endregion

        #endregion

        #endregion

        public string DS_RowNo
        {
            get
            {
                // Converts the inherited zero-based position to a one-based display number, so
                // CurrentPos 0 gives "1" and CurrentPos 4 gives "5".
                return (CurrentPos + 1).ToString();
            }
        }

        public string ClassificationName
        {
            get
            {
                // Reads U_Desc from the @CT_PF_OICS table for the record whose U_Code equals this
                // row's U_ClassCode. The query runs anew on every read, with no cached result.
                return MasterDataHelper.GetMasterDataSingleValue(Token, "@CT_PF_OICS", "U_Desc", "U_Code", U_ClassCode);
            }
        }

        public IngredientClassifications(bool master) : base(master) { }
        public IngredientClassifications(ChildBeans childBeans) : base(childBeans) { }
        public IngredientClassifications(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        #region Functions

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
            // The DS_RowNo key is a literal string while the ClassificationName key uses nameof,
            // so renaming the DS_RowNo property would not update its key here.
            List_DynamicFields.Add("DS_RowNo", "rowNo");
            List_DynamicFields.Add(nameof(ClassificationName), "DsClsNme");
        }

        public override bool IsRowFilled()
        {
            bool filled = false;
            // Only U_ClassCode decides whether the row is filled, and Code, LineId, Object and
            // LogInst are ignored. A whitespace-only code still counts as filled, because only
            // null and empty are rejected.
            if (!string.IsNullOrEmpty(U_ClassCode))
                filled = true;
            return filled;
        }
        #endregion

        public new IEnumerator<IIngredientClassifications> GetEnumerator()
        {
            // The typed enumerator walks the rows of this collection through ChildBeansEnum. The
            // new keyword hides the base class's GetEnumerator, so a call made through a
            // ChildBeans reference does not reach this version.
            return new ChildBeansEnum<IIngredientClassifications>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic IEnumerable path forwards to the typed enumerator, so both ways of
            // iterating visit the same rows.
            return GetEnumerator();
        }
    }
}
