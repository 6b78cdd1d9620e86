/*
 * Holds one row of classification data for an ingredient item, a ChildBeans row with five stored
 * fields and two computed ones. Each stored field has a setter that, on a real change and only
 * while RaiseEvents is true, sets NeedUpdate and fires its own change event. InitChild registers
 * the two computed properties as dynamic fields under other names. IsRowFilled treats a row as
 * filled once a class code is set. ClassificationName gets its text from master data using that
 * class code.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal class ItemIngredientDataClassifications :
        ChildBeans,
        IItemIngredientDataClassifications
    {
        #region Properties

        public event EventHandler CodeChanged;

        private string _code = string.Empty;

        public string Code
        {
            set
            {
                // The inequality check means assigning the value already held changes nothing, so
                // no event fires and NeedUpdate stays as it was.
                if (_code != value)
                {
                    _code = value;
                    // When RaiseEvents is false the new value is still stored, but the row is not
                    // marked for update and no listeners are told.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        CodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            get
            {
                return _code;
            }
        }

        public event EventHandler LineIdChanged;

        private int _lineId;
        public int LineId
        {
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        LineIdChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            get
            {
                return _lineId;
            }
        }

        public event EventHandler ObjectChanged;

        private string _object = string.Empty;

        public string Object
        {
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        ObjectChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            get
            {
                return _object;
            }
        }

        public event EventHandler LogInstChanged;

        private int _logInst;
        public int LogInst
        {
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        LogInstChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            get
            {
                return _logInst;
            }
        }

        public event EventHandler U_ClassCodeChanged;

        private string _u_ClassCode = string.Empty;

        public string U_ClassCode
        {
            set
            {
                if (_u_ClassCode != value)
                {
                    _u_ClassCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        U_ClassCodeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            get
            {
                return _u_ClassCode;
            }
        }
    
        #endregion

        public ItemIngredientDataClassifications(bool master)
            : base(master)
        {
        }

        public ItemIngredientDataClassifications(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public ItemIngredientDataClassifications(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        public override bool BeforeAdd()
        {
            // Adds no checks of its own and returns whatever the base decides.
            return base.BeforeAdd();
        }

        public override bool BeforeUpdate()
        {
            // Same as BeforeAdd: the result comes from the base alone.
            return base.BeforeUpdate();
        }

        public override void InitChild()
        {
            // The keys come from nameof, so renaming either computed property keeps its
            // registration in step; the values are the field names they are exposed under.
            List_DynamicFields.Add(nameof(DS_RowNo), "ClassRowNo");
            List_DynamicFields.Add(nameof(ClassificationName), "ClassName");
        }

        public override bool IsRowFilled()
        {
            bool rowFilled = false;

            // Only the class code counts here: null or empty means not filled, whatever the other
            // fields hold.
            if (!string.IsNullOrEmpty(U_ClassCode))
                rowFilled = true;

            return rowFilled;
        }

        #region IEnumerator<>

        public IEnumerator<IItemIngredientDataClassifications> GetEnumerator()
        {
            // Enumerates through this object as a row collection, so callers can foreach over the
            // rows with the interface type.
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<IItemIngredientDataClassifications>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Dynamic Fields

        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based display number: position 0 gives "1",
        /// position 4 gives "5".
        /// </summary>
        public string DS_RowNo { get { return (this.CurrentPos + 1).ToString(); } }

        public string ClassificationName { get { return MasterDataHelper.GetMasterDataSingleValue(this.Token, "@CT_PF_OICS", "U_Desc", "U_Code", this.U_ClassCode); }  }

        #endregion
    }
}
