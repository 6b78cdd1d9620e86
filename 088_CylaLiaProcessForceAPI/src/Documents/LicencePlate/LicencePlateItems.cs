/*
 * Holds one item row of a licence plate's child collection, whose fields mark the row for update
 * and raise a per-field event while RaiseEvents is on. InitChild wires a handler to U_ItemCode
 * changes. That handler gives the row a key one above the highest U_LplItmsCode among the master's
 * child rows and drops batch or serial rows tied to the old key. It then reads the item from OITM
 * to set quantity, licence-plate flag and management type. Batch and serial rows live on the
 * parent licence plate, reached through BaseUdo and matched by U_LplItmsCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    /// A child row bound to a parent ILicencePlate through BaseUdo and to sibling rows through
    /// MasterBean.Childs.
    /// </summary>
    class LicencePlateItems : ChildBeans, ILicencePlateItems
    {

        #region Events

        public event EventHandler CodeChanged;
        protected string _code;


        /// <summary>
        /// Every change-tracked property below follows this pattern: compare, store, set NeedUpdate
        /// when RaiseEvents is on, then raise its event only if it has subscribers and RaiseEvents
        /// is on.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning the value already held does nothing, so it neither flags the row nor
                // raises the event.
                if (_code != value)
                {
                    this._code = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;
        protected int _lineId;


        public int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    this._lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
        protected string _object;


        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    this._object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
        protected int _logInst;


        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    this._logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents)
                        LogInstChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_ItemCodeChanged;
        /// <summary>
        /// Starts empty rather than null, so the item-code handler's query and IsRowFilled see a
        /// string from the first use.
        /// </summary>
        protected string _u_ItemCode = string.Empty;


        public string U_ItemCode
        {
            get { return _u_ItemCode; }
            set
            {
                if (_u_ItemCode != value)
                {
                    this._u_ItemCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_ItemCodeChanged != null && RaiseEvents)
                        U_ItemCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_QtyChanged;
        protected double _u_Qty;


        public double U_Qty
        {
            get { return _u_Qty; }
            set
            {
                if (_u_Qty != value)
                {
                    this._u_Qty = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_QtyChanged != null && RaiseEvents)
                        U_QtyChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_LplCompChanged;
        protected int _u_LplComp;


        public int U_LplComp
        {
            get { return _u_LplComp; }
            set
            {
                if (_u_LplComp != value)
                {
                    this._u_LplComp = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_LplCompChanged != null && RaiseEvents)
                        U_LplCompChanged(this, System.EventArgs.Empty);
                }
            }
        }

        #region U_LplCode

        /// <summary>
        /// Read-only and not stored on the row: it always reflects the parent licence plate's
        /// current U_LplCode.
        /// </summary>
        public string U_LplCode
        {
            get { return ((ILicencePlate)BaseUdo).U_LplCode; }
        }

        #endregion U_LplCode

        public event EventHandler U_LplItmsCodeChanged;
        protected int _u_LplItmsCode;


        /// <summary>
        /// Unlike most setters here, this one never sets NeedUpdate, so changing the row key alone
        /// does not flag the row; the event still fires when RaiseEvents is on.
        /// </summary>
        public int U_LplItmsCode
        {
            get { return _u_LplItmsCode; }
            set
            {
                if (_u_LplItmsCode != value)
                {
                    this._u_LplItmsCode = value;
                    if (U_LplItmsCodeChanged != null && RaiseEvents)
                        U_LplItmsCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_MngTypeChanged;
        /// <summary>
        /// Defaults to "None", the value RemoveAllFromManageTypes returns on at once, so a row
        /// whose type was never looked up removes nothing.
        /// </summary>
        protected string _u_MngType = "None";


        public string U_MngType
        {
            get { return _u_MngType; }
            set
            {
                if (_u_MngType != value)
                {
                    this._u_MngType = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_MngTypeChanged != null && RaiseEvents)
                        U_MngTypeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_QtySelChanged;
        protected double _u_QtySel;


        public double U_QtySel
        {
            get { return _u_QtySel; }
            set
            {
                if (_u_QtySel != value)
                {
                    this._u_QtySel = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_QtySelChanged != null && RaiseEvents)
                        U_QtySelChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_QtyLeftChanged;
        protected double _u_QtyLeft;


        public double U_QtyLeft
        {
            get { return _u_QtyLeft; }
            set
            {
                if (_u_QtyLeft != value)
                {
                    this._u_QtyLeft = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_QtyLeftChanged != null && RaiseEvents)
                        U_QtyLeftChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_IsClosedChanged;
        protected bool _u_IsClosed;


        /// <summary>
        /// Like U_LplItmsCode, this setter raises its event but leaves NeedUpdate untouched.
        /// </summary>
        public bool U_IsClosed
        {
            get { return _u_IsClosed; }
            set
            {
                if (_u_IsClosed != value)
                {
                    this._u_IsClosed = value;
                    if (U_IsClosedChanged != null && RaiseEvents)
                        U_IsClosedChanged(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion

        private string _whsCode = string.Empty;

        /// <summary>
        /// A plain property with no event and no NeedUpdate flag, so changing it alone does not
        /// mark the row for update.
        /// </summary>
        public string WhsCode
        {
            get { return _whsCode; }
            set { _whsCode = value; }
        }

        public LicencePlateItems(bool master) : base(master)
        {
        }

        public LicencePlateItems(bool master, IUDOBean udo) : base(master, udo)
        {
        }

        public LicencePlateItems(ChildBeans childBeans) : base(childBeans)
        {
        }

        /// <summary>
        /// Runs base setup first, then exposes DsRowNum under the dynamic field name "RowNumDs" and
        /// subscribes the item-code handler, so later U_ItemCode changes trigger the lookup.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            this.List_DynamicFields.Add("DsRowNum", "RowNumDs");
            this.U_ItemCodeChanged += new EventHandler(this.LicensePlateItems_U_ItemCodeChanged);
        }

        /// <summary>
        /// Only reached when the U_ItemCode setter fires, which requires RaiseEvents to be on.
        /// </summary>
        private void LicensePlateItems_U_ItemCodeChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The old key is kept before reassignment so that batch or serial rows linked to
                // it can still be found and removed.
                int currentItmLoad = this.U_LplItmsCode;
                // Example: with sibling keys 1, 3 and 2 the maximum is 3, so this row becomes 4;
                // with no children it becomes 1.
                this.U_LplItmsCode = this.GetMaxLplItmsCode() + 1;
                // A key of 0 means the row had no earlier key, so there is nothing to remove.
                if (currentItmLoad != 0)
                {
                    string manageType = this.U_MngType;
                    // Uses the management type still stored from the previous item, because
                    // U_MngType is only replaced further down.
                    this.RemoveAllFromManageTypes(currentItmLoad, manageType);
                }

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields("DfltWH", "OnHand", "ManBtchNum", "ManSerNum");
                qm.SetSimpleWhereFields("ItemCode");
                // The new item code is the single parameter matched against ItemCode in OITM.
                using (var cTRecordset = qm.ExecuteSimpleParameters(this.Token, this._u_ItemCode))
                {

                    if (cTRecordset != null)
                    {
                        // Fields are filled only on an exact single match; zero rows or several
                        // leave quantity and management type as they were.
                        if (cTRecordset.RecordCount == 1)
                        {
                            // Written straight to the fields, so U_LplComp and U_QtyLeft raise no
                            // events and do not set NeedUpdate, while U_Qty goes through its
                            // setter.
                            this._u_LplComp = this.GetItemType(this._u_ItemCode);
                            this.U_Qty = 1;
                            this._u_QtyLeft = 1;
                            var y = this.BaseUdo;
                            // Recomputes the key from the current maximum over MasterBean.Childs
                            // instead of adding one again.
                            this.U_LplItmsCode = this.GetMaxLplItmsCode();
                            // ManBtchNum and ManSerNum choose the type; setting it through the
                            // property flags the row and raises U_MngTypeChanged.
                            string manageType = this.GetManageType(cTRecordset.Fields.Item("ManBtchNum").Value.ToString(), cTRecordset.Fields.Item("ManSerNum").Value.ToString());
                            this.U_MngType = manageType;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Any non-empty U_LicPlate value on the item yields 1, while null or empty yields 0.
        /// </summary>
        private int GetItemType(string itemCode)
        {
            string result = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "U_LicPlate", "ItemCode", itemCode);
            if (string.IsNullOrEmpty(result))
                return 0;
            return 1;

        }

        /// <summary>
        /// Dispatches by the stored type string; a type matching none of the three known names also
        /// removes nothing.
        /// </summary>
        private void RemoveAllFromManageTypes(int lplItmsCode, string manageType)
        {

            if (manageType.Equals("None"))
                return;
            if (manageType.Equals("BatchNumbers"))
            {
                this.RemoveBatchNumbers(lplItmsCode);
            }
            if (manageType.Equals("SerialNumbers"))
            {
                this.RemoveSerialNumbers(lplItmsCode);
            }

        }

        /// <summary>
        /// After each deletion it recurses and rescans from index 0, since deleting shifts later
        /// rows; it ends when a full pass finds no row with this key, so every matching row is
        /// removed.
        /// </summary>
        private void RemoveSerialNumbers(int lplItmtCode)
        {
            ILicencePlate currentLicencePlate = this.BaseUdo as ILicencePlate;
            int i = 0;
            while (i < currentLicencePlate.SerialNumbers.Count)
            {
                // The current line has to be moved to i before U_LplItmsCode is read, because that
                // property reports the current line.
                currentLicencePlate.SerialNumbers.SetCurrentLine(i);
                if (lplItmtCode == currentLicencePlate.SerialNumbers.U_LplItmsCode)
                {
                    currentLicencePlate.SerialNumbers.DelRowAtPos(i);
                    this.RemoveSerialNumbers(lplItmtCode);
                    return;
                }
                i++;
            }


        }

        /// <summary>
        /// Same approach as RemoveSerialNumbers, applied to the parent's batch number rows.
        /// </summary>
        private void RemoveBatchNumbers(int lplItmtCode)
        {
            ILicencePlate currentLicencePlate = this.BaseUdo as ILicencePlate;
            int i = 0;
            while (i < currentLicencePlate.BatchNumbers.Count)
            {
                currentLicencePlate.BatchNumbers.SetCurrentLine(i);
                if (lplItmtCode == currentLicencePlate.BatchNumbers.U_LplItmsCode)
                {
                    currentLicencePlate.BatchNumbers.DelRowAtPos(i);
                    this.RemoveBatchNumbers(lplItmtCode);
                    return;
                }
                i++;
            }

        }

        /// <summary>
        /// Scans every child of the master, this row included, casting each to ILicencePlateItems
        /// to read its key.
        /// </summary>
        private int GetMaxLplItmsCode()
        {
            List<int> itemList = new List<int>();
            foreach (IUDOChildBean iUDOChildBean in this.MasterBean.Childs)
            {
                itemList.Add(((ILicencePlateItems)iUDOChildBean).U_LplItmsCode);
            }
            // Returns 0 when there are no children, so the first key handed out is 1.
            if (itemList.Count == 0)
            {
                return 0;
            }
            return itemList.Max();
        }

        private string GetManageType(string manBtchNum, string manSerNum)
        {
            string manageType = string.Empty;
            // Batch management takes priority: if both flags are "Y" the result is "BatchNumbers";
            // any value other than "Y" counts as off.
            if (manBtchNum.Equals("Y"))
                manageType = "BatchNumbers";
            else if (manSerNum.Equals("Y"))
                manageType = "SerialNumbers";
            else
                manageType = "None";
            return manageType;
        }

        /// <summary>
        /// One-based display number taken from the row's position, so CurrentPos 0 gives "1".
        /// </summary>
        public string DsRowNum
        {
            get { return (this.CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// A row counts as filled only when it has an item code and the parent licence plate has a
        /// non-empty U_LplCode.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode))
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.U_LplCode))
            {
                return false;
            }
            return true;

        }



        /// <summary>
        /// This private auto-property and the explicit ILicencePlateItems.XQty below are separate
        /// properties with their own storage.
        /// </summary>
        private double XQty { get; set; }

        /// <summary>
        /// Wraps this collection in ChildBeansEnum, so callers iterate the rows as
        /// ILicencePlateItems.
        /// </summary>
        public IEnumerator<ILicencePlateItems> GetEnumerator()
        {
            return (IEnumerator<ILicencePlateItems>)new ChildBeansEnum<ILicencePlateItems>(this);
        }

        /// <summary>
        /// The non-generic enumerator simply delegates to the typed one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reachable only through an ILicencePlateItems reference; values set here are not visible
        /// through the private XQty.
        /// </summary>
        double ILicencePlateItems.XQty { get; set; }
    }
}
