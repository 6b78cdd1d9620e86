/*
 * Holds one allergen row of an item's ingredient data as a child bean, with change tracking on
 * each stored column. Every setter changes state only when the new value differs, then sets
 * NeedUpdate and raises its own event, but both only while RaiseEvents is true. Row number,
 * description and remarks are read-only values computed on each read: description and remarks are
 * looked up in the "@CT_PF_OALG" master data by U_AlgCode. InitChild registers these computed
 * values as dynamic fields, and enumeration walks the rows through ChildBeansEnum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// A row counts as filled only when it carries an allergen code, whatever its other columns
    /// hold.
    /// </summary>
    internal class ItemIngredientDataAllergens : ChildBeans, IItemIngredientDataAllergens
    {
        public event EventHandler CodeChanged;
        private string _code = string.Empty;
        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning the current value again is a no-op, so it neither marks the row dirty
                // nor fires CodeChanged; the setters below follow the same pattern.
                if (_code != value)
                {
                    // The field is stored before the event fires, so handlers reading Code already
                    // see the new value.
                    _code = value;
                    // When RaiseEvents is false the value still changes, but the row is not
                    // flagged for update and no handler runs.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LineIdChanged;
        private int _lineId;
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
        public event EventHandler ObjectChanged;
        private string _object = string.Empty;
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
        public event EventHandler LogInstChanged;
        private int _logInst;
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
        public event EventHandler U_AlgCodeChanged;
        private string _u_AlgCode = string.Empty;
        public string U_AlgCode
        {
            get { return _u_AlgCode; }
            set
            {
                if (_u_AlgCode != value)
                {
                    _u_AlgCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_AlgCodeChanged != null && RaiseEvents)
                        U_AlgCodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_CrossCtmnChanged;
        private CylaLia.ProcessForce.API.Enumerators.YesNoType _u_CrossCtmn;
        /// <summary>
        /// Maps the enum values 1 and 2 to the stored codes "Y" and "N".
        /// </summary>
        [EnumType(new int[] {1, 2}, new string[] {"Y", "N"}, 2)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_CrossCtmn
        {
            get { return _u_CrossCtmn; }
            set
            {
                if (_u_CrossCtmn != value)
                {
                    _u_CrossCtmn = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_CrossCtmnChanged != null && RaiseEvents)
                        U_CrossCtmnChanged(this, EventArgs.Empty);
                }
            }
        }


        public string DS_RowNo
        {
            get
            {
                // CurrentPos is offset by one for display, so the row at position 0 shows "1" and
                // position 4 shows "5".
                return (CurrentPos + 1).ToString();
            }
        }

        public string Description
        {
            get
            {
                // An empty or null allergen code skips the lookup entirely and yields an empty
                // string.
                if (!string.IsNullOrEmpty(this.U_AlgCode))
                    return MasterDataHelper.GetMasterDataSingleValue(this.Token, "@CT_PF_OALG", "U_Name", "U_Code", U_AlgCode);
                return "";
            }
        }

        public string Remarks
        {
            get
            {
                // Same guard as Description: with no allergen code there is nothing to look up.
                if (!string.IsNullOrEmpty(this.U_AlgCode))
                    return MasterDataHelper.GetMasterDataSingleValue(this.Token, "@CT_PF_OALG", "U_Remarks", "U_Code", U_AlgCode);
                return "";
            }
        }


        public ItemIngredientDataAllergens(bool master)
            : base(master)
            
        {
        }

        public ItemIngredientDataAllergens(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public ItemIngredientDataAllergens(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        
        {
        }

        /// <summary>
        /// Adds no checks of its own; the base class decides whether the add proceeds.
        /// </summary>
        public override bool BeforeAdd()
        {
            return base.BeforeAdd();
        }

        /// <summary>
        /// Likewise defers entirely to the base update check.
        /// </summary>
        public override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        public override void InitChild()
        {
            // Registers the three computed properties under the names they are exposed as, pairing
            // each property with its field name.
            List_DynamicFields.Add("DS_RowNo", "allgRowNo");
            List_DynamicFields.Add("Description", "AlgDesc");
            List_DynamicFields.Add("Remarks", "AlgRmks");
            
        }

        public override bool IsRowFilled()
        {
            // A row without U_AlgCode is treated as empty even if other columns were set.
            return (!string.IsNullOrEmpty(this.U_AlgCode));
        }

        public System.Collections.Generic.IEnumerator<IItemIngredientDataAllergens> GetEnumerator()
        {
            // Returns a typed enumerator over the rows of this child bean.
            return new ChildBeansEnum<IItemIngredientDataAllergens>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both walk the same rows.
            return GetEnumerator();
        }
    }
}
