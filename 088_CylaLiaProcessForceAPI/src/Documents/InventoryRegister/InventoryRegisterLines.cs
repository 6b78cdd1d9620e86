/*
 * Holds one row of an inventory register's line collection, building on ChildBeans for collection
 * membership and row position. Each editable value lives in a private backing field. Its setter
 * ignores assignments of an equal value. Otherwise it stores the value and, only while RaiseEvents
 * is true, sets NeedUpdate and fires that field's changed event. Enumeration hands out rows typed
 * as IInventoryRegisterLines, InitChild registers the computed row number as a dynamic field, and
 * IsRowFilled decides whether the row has enough data to count as filled in.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
    class InventoryRegisterLines : ChildBeans, IInventoryRegisterLines
    {
        #region Implementation of IInventoryRegisterLines

        /// <summary>
        /// Raised after DocEntry takes a different value, and only while RaiseEvents is true.
        /// </summary>
        public event EventHandler DocEntryChanged;

        public int DocEntry
        {
            get => this._docEntry;

            set
            {
                // The equality guard means re-assigning the current value neither marks the row
                // for update nor raises DocEntryChanged.
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    // With RaiseEvents false the new value is still stored, but silently:
                    // NeedUpdate stays as it was and no event fires, so such changes are not
                    // flagged for saving by this setter.
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    // The null check skips the call when nobody has subscribed; the same pattern
                    // repeats in every setter below.
                    if (DocEntryChanged != null && RaiseEvents)
                    {
                        DocEntryChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler LineIdChanged;

        public int LineId
        {
            get => this._lineId;

            set
            {
                if (this._lineId != value)
                {
                    this._lineId = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (LineIdChanged != null && RaiseEvents)
                    {
                        LineIdChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler VisOrderChanged;

        public int VisOrder
        {
            get => this._visOrder;

            set
            {
                if (this._visOrder != value)
                {
                    this._visOrder = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (VisOrderChanged != null && RaiseEvents)
                    {
                        VisOrderChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler ObjectChanged;

        public string Object
        {
            get => this._object;

            set
            {
                // String != compares contents, so "A" to "A" is no change, but null versus the
                // initial String.Empty is a change and marks the row.
                if (this._object != value)
                {
                    this._object = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (ObjectChanged != null && RaiseEvents)
                    {
                        ObjectChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler LogInstChanged;

        public int LogInst
        {
            get => this._logInst;

            set
            {
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (LogInstChanged != null && RaiseEvents)
                    {
                        LogInstChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_ItemCodeChanged;

        public string U_ItemCode
        {
            get => this._u_ItemCode;

            set
            {
                // U_ItemCode is one of the fields IsRowFilled requires to be non-empty.
                if (this._u_ItemCode != value)
                {
                    this._u_ItemCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (U_ItemCodeChanged != null && RaiseEvents)
                    {
                        U_ItemCodeChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_BatchChanged;

        public string U_Batch
        {
            get => this._u_Batch;

            set
            {
                if (this._u_Batch != value)
                {
                    this._u_Batch = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (U_BatchChanged != null && RaiseEvents)
                    {
                        U_BatchChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_QuantityChanged;

        public double U_Quantity
        {
            get => this._u_Quantity;

            set
            {
                // Doubles are compared exactly: 1.0 to 1.0000001 counts as a change, and assigning
                // NaN always passes this test because NaN != NaN is true.
                if (this._u_Quantity != value)
                {
                    this._u_Quantity = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (U_QuantityChanged != null && RaiseEvents)
                    {
                        U_QuantityChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_LplCodeChanged;

        public string U_LplCode
        {
            get => this._u_LplCode;

            set
            {
                if (this._u_LplCode != value)
                {
                    this._u_LplCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (U_LplCodeChanged != null && RaiseEvents)
                    {
                        U_LplCodeChanged(this, new EventArgs());
                    }
                }
            }
        }

        public event EventHandler U_WhsCodeChanged;

        public string U_WhsCode
        {
            get => this._u_WhsCode;

            set
            {
                if (this._u_WhsCode != value)
                {
                    this._u_WhsCode = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (U_WhsCodeChanged != null && RaiseEvents)
                    {
                        U_WhsCodeChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// The new modifier hides the base enumerator so a foreach over this collection yields
        /// IInventoryRegisterLines rows through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IInventoryRegisterLines> GetEnumerator()
        {
            return new ChildBeansEnum<IInventoryRegisterLines>(this);
        }

        /// <summary>
        /// The non-generic interface path forwards to the typed enumerator above, so both forms
        /// iterate the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Additional Properties

        /// <summary>
        /// Row numbers shown to users are one-based: CurrentPos 0 gives "1", CurrentPos 4 gives
        /// "5".
        /// </summary>
        public string DS_RowNo => (this.CurrentPos + 1).ToString();
        private int _docEntry;
        private int _lineId;
        /// <summary>
        /// String fields start as String.Empty rather than null, so a new row compares and tests as
        /// empty.
        /// </summary>
        private string _object = String.Empty;
        private int _visOrder;
        private int _logInst;
        private string _u_ItemCode = String.Empty;
        private string _u_Batch = String.Empty;
        /// <summary>
        /// Starts at 0, which IsRowFilled treats as not entered.
        /// </summary>
        private double _u_Quantity;
        private string _u_LplCode = String.Empty;
        private string _u_WhsCode = String.Empty;

        #endregion

        /// <summary>
        /// The constructors only pass their arguments to ChildBeans; this class adds no setup of
        /// its own here.
        /// </summary>
        public InventoryRegisterLines(bool master) : base(master)
        {
        }

        public InventoryRegisterLines(ChildBeans childBeans) : base(childBeans)
        {
        }

        public InventoryRegisterLines(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// Adds no checks before adding; the base result is returned unchanged.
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
            // Registers the DS_RowNo property under the key "RowNoDs" in List_DynamicFields.
            List_DynamicFields.Add("DS_RowNo", "RowNoDs");
        }

        public override bool IsRowFilled()
        {
            // A row is filled only when batch, item code and LPL code are non-empty, quantity is
            // non-zero and warehouse has a non-blank value. Negative quantities pass, so -2 counts
            // as filled. Warehouse uses IsNullOrWhiteSpace while the others use IsNullOrEmpty, so
            // a batch of " " passes but a warehouse of " " does not.
            if (!String.IsNullOrEmpty(U_Batch) && !String.IsNullOrEmpty(U_ItemCode) && !String.IsNullOrEmpty(U_LplCode) && U_Quantity != 0 && !String.IsNullOrWhiteSpace(U_WhsCode))
            {
                return true;
            }

            return false;
        }
    }
}
