/*
 * Represents one ingredient row of an ingredient template as a child bean. It stores the row's own
 * columns and looks up display values from ingredient master data. Each setter writes its field
 * only when the value actually changes. When RaiseEvents is on, the setter then sets NeedUpdate
 * and fires the matching change event. The read-only dynamic fields first call
 * LoadIngredientMasterData, which keys the lookup on U_IgdCode. InitChild registers most of those
 * fields under column names before the base setup runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [Log(AttributePriority = 1)]
    internal class IngredientTemplateIngredients : ChildBeans, IIngredientTemplateIngredients
    {
        #region Private Members

        private string _code = string.Empty;

        private int _lineId;

        private string _object = string.Empty;

        private int _logInst;

        private string _u_IgdCode = string.Empty;

        private double _u_Value;

        /// <summary>
        /// Cached master-data document for the current U_IgdCode. It stays null until a dynamic
        /// field is first read and is replaced whenever the ingredient code no longer matches.
        /// </summary>
        private IIngredientMasterData _imd;

        #endregion

        #region Public Members

        public event EventHandler CodeChanged;

        public string Code
        {
            get => _code;

            set
            {
                // Assigning an equal value does nothing: NeedUpdate is not set and no event fires.
                // The other setters follow the same pattern.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents off, the value is still stored, but the row is not marked
                    // dirty and listeners are not told.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;

        public int LineId
        {
            get => _lineId;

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

        public event EventHandler ObjectChanged;

        public string Object
        {
            get => _object;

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

        public event EventHandler LogInstChanged;

        public int LogInst
        {
            get => _logInst;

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

        public event EventHandler U_IgdCodeChanged;

        public string U_IgdCode
        {
            get => _u_IgdCode;

            set
            {
                if (_u_IgdCode != value)
                {
                    _u_IgdCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_IgdCodeChanged != null && RaiseEvents)
                        U_IgdCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ValueChanged;

        public double U_Value
        {
            get => _u_Value;

            set
            {
                // Exact double comparison, so any difference, however small, counts as a change.
                if (_u_Value != value)
                {
                    _u_Value = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ValueChanged != null && RaiseEvents)
                        U_ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Hides the base enumerator so that iterating the row set yields typed
        /// IIngredientTemplateIngredients items, with this row object passed to ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IIngredientTemplateIngredients> GetEnumerator()
        {
            return new ChildBeansEnum<IIngredientTemplateIngredients>(this);
        }

        /// <summary>
        /// The non-generic enumerator reuses the typed one, so both paths iterate the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Dynamic Fields

        /// <summary>
        /// CurrentPos is zero-based, so the row at position 0 shows as "1".
        /// </summary>
        public string DS_RowNo => (CurrentPos + 1).ToString();

        public string CategoryName
        {
            get
            {
                // Each dynamic getter loads master data first, so the value always matches the
                // current U_IgdCode. Repeated reads with an unchanged code reuse the cached
                // document.
                LoadIngredientMasterData();
                // CategoryName and CategoryCode both read through the master data's
                // IngredientCategory rather than from the master document itself.
                return _imd.IngredientCategory.U_Name;
            }
        }

        public string IngredientDescription
        {
            get
            {
                LoadIngredientMasterData();
                return _imd.U_Desc;
            }
        }

        public string UoM
        {
            get
            {
                LoadIngredientMasterData();
                return _imd.U_UoM;
            }
        }

        public string AlternativeCode
        {
            get
            {
                LoadIngredientMasterData();
                return _imd.U_AltCode;
            }
        }

        public string Remarks
        {
            get
            {
                LoadIngredientMasterData();
                return _imd.U_Remarks;
            }
        }

        /// <summary>
        /// IngredientCode and CategoryCode are not registered in List_DynamicFields by InitChild,
        /// unlike the other dynamic fields here.
        /// </summary>
        public string IngredientCode
        {
            get
            {
                LoadIngredientMasterData();
                return _imd.Code;
            }
        }

        public string CategoryCode
        { 
            get
            {
                LoadIngredientMasterData();
                return _imd.IngredientCategory.Code;
            }
        }

        #endregion
        #region Constructors

        public IngredientTemplateIngredients(bool master)
            : base(master)
        {
        }

        public IngredientTemplateIngredients(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public IngredientTemplateIngredients(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        /// <summary>
        /// BeforeAdd and BeforeUpdate add no checks of their own and return whatever the base
        /// returns.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        #endregion

        public override void InitChild()
        {
            // Maps each property name to a column alias. The entries are added before
            // base.InitChild runs.
            List_DynamicFields.Add("DS_RowNo", "RowNoDs");
            List_DynamicFields.Add("CategoryName", "IdgCatCode");
            List_DynamicFields.Add("IngredientDescription", "IdgName");
            List_DynamicFields.Add("Remarks", "IdgRmks");
            List_DynamicFields.Add("UoM", "IgdUoM");
            List_DynamicFields.Add("AlternativeCode", "IgdAltCode");
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a non-empty ingredient code. The other
            // fields do not affect the result.
            return !string.IsNullOrEmpty(U_IgdCode);
        }

        private void LoadIngredientMasterData()
        {
            // Reloads when nothing is cached or the cached U_Code differs from U_IgdCode. For
            // example, changing U_IgdCode from A to B makes the next dynamic-field read build a
            // new document. Equals compares case-sensitively, so codes differing only in case also
            // trigger a reload.
            if (_imd == null || !_imd.U_Code.Equals(U_IgdCode))
            {
                // A fresh document is created through the factory with this row's Token.
                // GetByIgdCode then fills it, so the old document is discarded rather than
                // refreshed.
                _imd = UdoFactoryClass.CreateDocument(Token, ObjectTypes.IngredientMasterData) as IIngredientMasterData;
                _imd.GetByIgdCode(U_IgdCode);
            }
        }
    }
}
