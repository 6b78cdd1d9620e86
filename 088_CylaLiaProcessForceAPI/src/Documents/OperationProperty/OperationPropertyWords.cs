/*
 * Represents one row of a ChildBeans child collection, exposed through IOperationPropertyWords.
 * The five settable fields (Code, LineId, Object, LogInst, U_WordCode) share one pattern.
 * Assigning a different value stores it and, only while RaiseEvents is on, sets NeedUpdate and
 * raises that field's change event; assigning an equal value does nothing. The read-only DS_
 * properties derive display values from the row position and from U_WordCode, and InitChild
 * registers them as dynamic fields. A row counts as filled only when it has a word code.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.OperationProperty
{
    internal class OperationPropertyWords : ChildBeans, IOperationPropertyWords
    {
        public event System.EventHandler CodeChanged;

        #region Properties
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
                    this._code = value;
                    // When RaiseEvents is false the new value is still stored, but the row is not
                    // flagged for update and no event is raised.
                    if (RaiseEvents) NeedUpdate = true; 
                    if (CodeChanged != null && RaiseEvents) CodeChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler LineIdChanged;

        private int _lineId;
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
                    this._lineId = value;
                    if (RaiseEvents) NeedUpdate = true; 
                    if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler ObjectChanged;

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
                    this._object = value;
                    if (RaiseEvents) NeedUpdate = true; 
                    if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler LogInstChanged;

        private int _logInst;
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
                    this._logInst = value;
                    if (RaiseEvents) NeedUpdate = true; 
                    if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_WordCodeChanged;

        private string _u_WordCode = string.Empty;
        public string U_WordCode 
        {
            get
            {
                return _u_WordCode;
            }
            
            set
            {
                if (_u_WordCode != value)
                {
                    this._u_WordCode = value;
                    if (RaiseEvents) NeedUpdate = true; 
                    if (U_WordCodeChanged != null && RaiseEvents) U_WordCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion
        #region Funkcje
		#region IEnumerable Members

        public IEnumerator<IOperationPropertyWords> GetEnumerator()
		{
			// Enumeration is handed to ChildBeansEnum over this bean, typed as the interface.
			return new ChildBeansEnum<IOperationPropertyWords>(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator forwards to the generic one, so both yield the same
			// sequence.
			return GetEnumerator();
		}

        #endregion
        public string DS_RowNumber
        {
            get
            {
                // CurrentPos is zero-based, so the row at position 0 shows "1" and the row at
                // position 4 shows "5".
                return (CurrentPos + 1).ToString();
            }
        }
        public string DS_WordName
        {
            get
            {   if (string.IsNullOrEmpty(U_WordCode))
                    return string.Empty;
                // The name is looked up through ItemDetails with this bean's Token and the word
                // code; a null or empty code returns an empty string above without any lookup.
                return Tools.ItemUtils.ItemDetails.GetItemDetailWordName(this.Token, U_WordCode);
            }
        }
        public string DS_WordRemarks
        {
            get
            {
                if (string.IsNullOrEmpty(U_WordCode))
                    return string.Empty;
                // Same guard as the name: with no word code the remarks are empty and no lookup is
                // made.
                return Tools.ItemUtils.ItemDetails.GetItemDetailWordRemarks(this.Token, U_WordCode);
            }
        }
        /// <summary>
        /// All three constructors only pass their arguments on to the ChildBeans base.
        /// </summary>
        public OperationPropertyWords(ChildBeans childBeans) : base(childBeans) { }

        public OperationPropertyWords(bool master) : base(master) { }

        public OperationPropertyWords(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        public override void InitChild()
        {
            // Each key is a DS_ property name of this class and each value the short field name it
            // is registered under.
            this.List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            this.List_DynamicFields.Add("DS_WordName", "WrdNameDs");
            this.List_DynamicFields.Add("DS_WordRemarks", "WrdRmkDs");
            base.InitChild();
        }
        public override bool IsRowFilled()
        {
            // Only U_WordCode decides: a row with Code, LineId, Object or LogInst set but no word
            // code is not filled.
            if (!string.IsNullOrEmpty(U_WordCode)) return true;

            return false;
        }
	    #endregion
    }
}
