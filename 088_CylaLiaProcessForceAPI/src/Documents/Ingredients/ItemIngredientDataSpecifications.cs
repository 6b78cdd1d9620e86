/*
 * Represents one specification row of an item's ingredient data as a child bean. Each editable
 * property stores its value, and when the value changes while RaiseEvents is on, it marks the row
 * as needing an update and fires that property's own change event. Two read-only dynamic fields, a
 * one-based row number and a business partner name looked up from U_BPCode, are registered under
 * form aliases in InitChild. IsRowFilled counts a row as filled only when both U_BPCode and
 * U_SpecNum hold text.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal class ItemIngredientDataSpecifications : ChildBeans, IItemIngredientDataSpecifications
    {
        public event EventHandler CodeChanged;
        /// <summary>
        /// Starts as an empty string rather than null, so an untouched row compares and tests as
        /// empty.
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
                // Assigning the value already held does nothing: the row is not flagged for update
                // and no event fires.
                if (_code != value)
                {
                    _code = value;
                    // When RaiseEvents is false the value is still stored, but the row is neither
                    // flagged for update nor announced to listeners.
                    if (RaiseEvents) this.NeedUpdate = true;
                    // The null check skips raising the event when there are no subscribers. The
                    // flag is set before the event, so a handler already sees NeedUpdate as true.
                    if (this.CodeChanged != null && this.RaiseEvents)
                        this.CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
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
                    _lineId = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.LineIdChanged != null && this.RaiseEvents)
                        this.LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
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
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.ObjectChanged != null && this.RaiseEvents)
                        this.ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
        /// <summary>
        /// Defaults to 0 until assigned, like LineId.
        /// </summary>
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
                    _logInst = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.LogInstChanged != null && this.RaiseEvents)
                        this.LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BPCodeChanged;
        /// <summary>
        /// Feeds BPName and, together with U_SpecNum, decides IsRowFilled.
        /// </summary>
        private string _u_BPCode = string.Empty;

        public string U_BPCode
        {
            get
            {
                return _u_BPCode;
            }

            set
            {
                if (_u_BPCode != value)
                {
                    _u_BPCode = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_BPCodeChanged != null && this.RaiseEvents)
                        this.U_BPCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_SpecNumChanged;
        private string _u_SpecNum = string.Empty;

        public string U_SpecNum
        {
            get
            {
                return _u_SpecNum;
            }

            set
            {
                if (_u_SpecNum != value)
                {
                    _u_SpecNum = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_SpecNumChanged != null && this.RaiseEvents)
                        this.U_SpecNumChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_SpecDateChanged;
        /// <summary>
        /// Defaults to the current date, with time at midnight, taken when the row object is
        /// constructed.
        /// </summary>
        private DateTime _u_SpecDate = DateTime.Today;

        public DateTime U_SpecDate
        {
            get
            {
                return _u_SpecDate;
            }

            set
            {
                // DateTime inequality compares ticks, so the same date with a different time of
                // day counts as a change.
                if (_u_SpecDate != value)
                {
                    _u_SpecDate = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_SpecDateChanged != null && this.RaiseEvents)
                        this.U_SpecDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StatusChanged;
        private string _u_Status = string.Empty;

        public string U_Status
        {
            get
            {
                return _u_Status;
            }

            set
            {
                if (_u_Status != value)
                {
                    _u_Status = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_StatusChanged != null && this.RaiseEvents)
                        this.U_StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StatDateChanged;
        /// <summary>
        /// Like U_SpecDate, this defaults to the construction date rather than a blank value.
        /// </summary>
        private DateTime _u_StatDate = DateTime.Today;

        public DateTime U_StatDate
        {
            get
            {
                return _u_StatDate;
            }

            set
            {
                if (_u_StatDate != value)
                {
                    _u_StatDate = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_StatDateChanged != null && this.RaiseEvents)
                        this.U_StatDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_AttachmentChanged;
        private string _u_Attachment = string.Empty;

        public string U_Attachment
        {
            get
            {
                return _u_Attachment;
            }

            set
            {
                if (_u_Attachment != value)
                {
                    _u_Attachment = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_AttachmentChanged != null && this.RaiseEvents)
                        this.U_AttachmentChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_RemarksChanged;
        private string _u_Remarks = string.Empty;

        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }

            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (this.U_RemarksChanged != null && this.RaiseEvents)
                        this.U_RemarksChanged(this, EventArgs.Empty);
                }
            }
        }

        public IEnumerator<IItemIngredientDataSpecifications> GetEnumerator()
        {
            // Returns a ChildBeansEnum built over this instance, typed to the row interface.
            return new ChildBeansEnum<IItemIngredientDataSpecifications>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both walk the rows the same
            // way.
            return this.GetEnumerator();
        }

        #region Dynamic Fields

        #region DS_RowNo

        /// <summary>
        /// Row Number of the RowTable
        /// </summary>
        public string DS_RowNo
        {
            get
            {
                // CurrentPos is zero-based, so a current position of 0 yields "1" and a position
                // of 4 yields "5".
                return (this.CurrentPos + 1).ToString();
            }
        }

        #endregion DS_RowNo

        public string BPName
        {
            get
            {
                // Queries on every read: it fetches CardName from table OCRD where CardCode equals
                // U_BPCode, using this bean's Token. Nothing is cached, so a changed U_BPCode
                // shows a new name on the next read.
                return MasterDataHelper.GetMasterDataSingleValue(this.Token, "OCRD", "CardName", "CardCode", this.U_BPCode);
            }
        }

        #endregion Dynamic Fields

        /// <summary>
        /// Passes the master flag to the base bean. This constructor and the two below add no state
        /// of their own.
        /// </summary>
        public ItemIngredientDataSpecifications(bool master) : base(master)
        { }

        /// <summary>
        /// Builds the row from an existing ChildBeans instance through the base constructor.
        /// </summary>
        public ItemIngredientDataSpecifications(ChildBeans childBeans) : base(childBeans)
        { }

        /// <summary>
        /// Passes the master flag and the owning UDO bean to the base.
        /// </summary>
        public ItemIngredientDataSpecifications(bool master, IUDOBean masterbean) : base(master, masterbean)
        { }

        #region ChildBean

        /// <summary>
        /// Default function for BeforeAdd event
        /// </summary>
        public override bool BeforeAdd()
        {
            // Adds no checks of its own and returns whatever the base BeforeAdd decides.
            bool fReturnValue = default(bool);
            fReturnValue = base.BeforeAdd();
            return fReturnValue;
        }

        /// <summary>
        /// Default function for BeforeUpdate event
        /// </summary>
        public override bool BeforeUpdate()
        {
            // Like BeforeAdd, this returns the base result unchanged.
            bool fReturnValue = default(bool);
            fReturnValue = base.BeforeUpdate();
            return fReturnValue;
        }

        /// <summary>
        /// add dynamic fields to the list
        /// </summary>
        public override void InitChild()
        {
            // Maps the computed property names to their aliases, BPName to SpecBpName and DS_RowNo
            // to SpecRowNo, so the base bean can handle these read-only values.
            List_DynamicFields.Add("BPName", "SpecBpName");
            List_DynamicFields.Add("DS_RowNo", "SpecRowNo");
        }

        public override bool IsRowFilled()
        {
            bool fReturnValue = default(bool);
            // A row is treated as empty unless the test below proves otherwise.
            fReturnValue = false;
            // Both fields must be non-null and non-empty. For example, U_BPCode "C100" with an
            // empty U_SpecNum returns false, and so does a row where only U_SpecNum is filled.
            if (!string.IsNullOrEmpty(U_BPCode) && !string.IsNullOrEmpty(U_SpecNum))
            {
                fReturnValue = true;
            }
            return fReturnValue;
        }

        #endregion ChildBean
    }
}
