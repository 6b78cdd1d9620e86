/*
 * Holds one row of item costing overhead data: warehouse code, overhead type code and name, type
 * and subtype enums and a numeric value, plus the row keys Code, LineId, Object and LogInst. Every
 * property setter follows the same pattern. On a real change it stores the value, marks the row
 * with NeedUpdate when RaiseEvents is on, and raises that property's changed event under the same
 * flag. CurrentPos, RaiseEvents, NeedUpdate and List_DynamicFields are inherited. This class adds
 * a one-based row number, a filled-row test that IsRowFilled returns, and enumeration typed to the
 * row interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal class ItemCostingOverheadCosts:
        ChildBeans, 
        IItemCostingOverheadCosts        
    {

        public string DS_RowNo
        {
            // Adds one to the inherited zero-based CurrentPos, so the row at position 0 reports
            // "1" and position 4 reports "5".
            get { return (CurrentPos + 1).ToString(); }
        }

        public bool DS_IsRowFilled
        {
            get {
                // A row counts as filled only when all four checks pass. For example, a row with a
                // value and type codes but an empty warehouse code is not filled, and neither is
                // one whose subtype is still Unknown.
                if (!string.IsNullOrEmpty(this.U_WhsCode) && !string.IsNullOrEmpty(this.U_OverheadTypeCode) && this.U_OverheadType != OverheadType.Unknown && this.U_OverheadSubtype != OverheadSubtype.Unknown)
				    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Hides the inherited GetEnumerator so that foreach over this collection yields rows typed
        /// as IItemCostingOverheadCosts, read through ChildBeansEnum over this instance.
        /// </summary>
        public new IEnumerator<IItemCostingOverheadCosts> GetEnumerator()
        {
            return new ChildBeansEnum<IItemCostingOverheadCosts>(this);
        }

        /// <summary>
        /// Routes the non-generic IEnumerable call to the typed enumerator above, so both forms of
        /// enumeration walk the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }



        /// <summary>
        /// String fields start as empty rather than null. A new row therefore fails the string
        /// checks in DS_IsRowFilled until real codes are assigned.
        /// </summary>
        private string _code = string.Empty;
        private int _lineId;
        private string _object = string.Empty;
        private int _logInst;
        private string _u_WhsCode = string.Empty;
        private string _u_OverheadTypeCode = string.Empty;
        private string _u_OverheadTypeName = string.Empty;
        /// <summary>
        /// Both enum fields default to Unknown, which keeps a freshly created row unfilled until
        /// its type and subtype are set.
        /// </summary>
        private OverheadType _u_OverheadType = OverheadType.Unknown;
        private OverheadSubtype _u_OverheadSubtype = OverheadSubtype.Unknown;
        private double _u_Value;

        public ItemCostingOverheadCosts(bool master)
            : base(master)
        {}

        public ItemCostingOverheadCosts(ChildBeans childBeans)
            : base(childBeans)
        {}

        public ItemCostingOverheadCosts(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {}
               
        
        public override void InitChild()
        {
            // Registers the computed DS_RowNo property under the given dynamic field key, so the
            // row number is exposed alongside the stored fields.
            List_DynamicFields.Add("DS_RowNo", "ITC6RowNo");
        }

        public override bool IsRowFilled()
        {
            // Delegates to DS_IsRowFilled so that the base class test and the data-source property
            // always give the same answer.
            return DS_IsRowFilled;
        }
          
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return this._code; }
            set
            {
                // Assigning the value it already holds does nothing, so repeated assignments
                // neither mark the row for update nor raise the event.
                if (this._code != value)
                {
                    this._code = value;
                    // With RaiseEvents off, the new value is stored silently. NeedUpdate stays as
                    // it was and no listener is notified.
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    // Copies the handler to a local first, so a subscriber removed between the
                    // null check and the call cannot cause a null invocation.
                    var handler = this.CodeChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LineIdChanged;
        public int LineId
        {
            get { return this._lineId; }
            set
            {
                if (this._lineId != value)
                {
                    this._lineId = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.LineIdChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ObjectChanged;
        public string Object
        {
            get { return this._object; }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.ObjectChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LogInstChanged;
        public int LogInst
        {
            get { return this._logInst; }
            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.LogInstChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_WhsCodeChanged;
        public string U_WhsCode
        {
            get { return this._u_WhsCode; }
            set
            {
                if (this._u_WhsCode != value)
                {
                    this._u_WhsCode = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_WhsCodeChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OverheadTypeCodeChanged;
        public string U_OverheadTypeCode
        {
            get { return this._u_OverheadTypeCode; }
            set
            {
                if (this._u_OverheadTypeCode != value)
                {
                    this._u_OverheadTypeCode = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_OverheadTypeCodeChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OverheadTypeNameChanged;
        public string U_OverheadTypeName
        {
            get { return this._u_OverheadTypeName; }
            set
            {
                if (this._u_OverheadTypeName != value)
                {
                    this._u_OverheadTypeName = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_OverheadTypeNameChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OverheadTypeChanged;
        /// <summary>
        /// Pairs the enum values 1, 2 and 3 by position with the stored codes "U", "F" and "V" for
        /// conversion to and from the database field.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2, 3, }, new[] { "U", "F", "V", }, 1)]
        public OverheadType U_OverheadType
        {
            get { return this._u_OverheadType; }
            set
            {
                if (this._u_OverheadType != value)
                {
                    this._u_OverheadType = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_OverheadTypeChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_OverheadSubtypeChanged;
        /// <summary>
        /// Pairs the seven subtype values 1 to 7 by position with the seven codes in the second
        /// array. For example, value 3 corresponds to "FO".
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, }, new[] { "U", "F", "FO", "V", "VO", "FP", "VP", }, 1)]
        public OverheadSubtype U_OverheadSubtype
        {
            get { return this._u_OverheadSubtype; }
            set
            {
                if (this._u_OverheadSubtype != value)
                {
                    this._u_OverheadSubtype = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_OverheadSubtypeChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_ValueChanged;
        public double U_Value
        {
            get { return this._u_Value; }
            set
            {
                // Compares the double exactly, so any difference at all, however small, marks the
                // row for update and raises U_ValueChanged.
                if (this._u_Value != value)
                {
                    this._u_Value = value;
                    if (this.RaiseEvents) this.NeedUpdate = true;
                    var handler = this.U_ValueChanged;
                    if (handler != null && this.RaiseEvents) handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
