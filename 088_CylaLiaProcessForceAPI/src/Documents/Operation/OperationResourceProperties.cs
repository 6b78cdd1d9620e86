/*
 * Holds the fields of one resource-property row under an operation. Each stored field has a setter
 * that acts only when the new value differs from the current one. A changed value is stored, and
 * when RaiseEvents is set the row is flagged NeedUpdate and the field's Changed event fires.
 * U_PrpCode also has a cancellable Before event, which the parent- and child-based constructors
 * wire to a duplicate check. InitChild hooks a handler that fills remarks and UDF values from the
 * resource property master record whenever the code changes. U_OprCode is not stored on the row
 * but read from the parent operation.
 */
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    /// <summary>
    /// GetEnumerator hands the instance itself to ChildBeansEnum, so the object can be enumerated
    /// as a sequence of IOperationResourceProperties.
    /// </summary>
    internal class OperationResourceProperties : ChildBeans, IOperationResourceProperties
    {
        private string _code = string.Empty;
        public new event System.EventHandler CodeChanged;
        public new string Code
        {
            get { return _code; }
            set
            {
                // Assigning the current value is a no-op: no flag and no event. With RaiseEvents
                // false the new value is still stored, but NeedUpdate stays untouched and
                // CodeChanged is not raised, so code that clears RaiseEvents can fill fields
                // without marking the row dirty.
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null)
                        if (RaiseEvents)
                            CodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        private int _lineId;
        public new event System.EventHandler LineIdChanged;
        public new int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null)
                        if (RaiseEvents)
                            LineIdChanged(this, System.EventArgs.Empty);
                }
            }
        }

        private string _object = string.Empty;
        public new event System.EventHandler ObjectChanged;
        public new string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null)
                        if (RaiseEvents)
                            ObjectChanged(this, System.EventArgs.Empty);
                }
            }
        }

        private int _logInst;
        public new event System.EventHandler LogInstChanged;
        public new int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LogInstChanged != null)
                        if (RaiseEvents)
                            LogInstChanged(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Starts at -1 rather than 0, so assigning 0 to a fresh row counts as a change and sets
        /// NeedUpdate.
        /// </summary>
        private int _u_OprRscCode = -1;
        public event System.EventHandler U_OprRscCodeChanged;
        public int U_OprRscCode
        {
            get { return _u_OprRscCode; }
            set
            {
                if (_u_OprRscCode != value)
                {
                    _u_OprRscCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_OprRscCodeChanged != null)
                        if (RaiseEvents)
                            U_OprRscCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        private string _u_PrpCode = string.Empty;

        public event System.EventHandler U_PrpCodeChanged;
        public event BeforeFieldChangedDelegate Before_U_PrpCodeChanged;

        public string U_PrpCode
        {
            get { return _u_PrpCode; }
            set
            {
                if (_u_PrpCode != value)
                {
                    // The Before handler sees the proposed value before it is stored, and only
                    // when RaiseEvents is set. If it reports cancel, the setter returns with the
                    // old value kept and nothing flagged or raised. The handler wired in the
                    // constructors throws instead of cancelling, which also leaves the field
                    // unchanged.
                    if (RaiseEvents)
                        if (Before_U_PrpCodeChanged != null)
                        {
                            bool cancel;
                            Before_U_PrpCodeChanged(value, out cancel);
                            if (cancel)
                                return;
                        }

                    _u_PrpCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_PrpCodeChanged != null)
                        if (RaiseEvents)
                            U_PrpCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_PrpConTypeChanged;
        private CylaLia.ProcessForce.API.Enumerators.ConditionType _u_PrpConType;

        /// <summary>
        /// Maps the ConditionType values 1 to 7, pairwise, to the codes EQ, NE, GT, GE, LT, LE and
        /// BT.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(
            new[] {1, 2, 3, 4, 5, 6, 7},
            new[] {"EQ", "NE", "GT", "GE", "LT", "LE", "BT"}, 1)]
        public CylaLia.ProcessForce.API.Enumerators.ConditionType U_PrpConType
        {
            get { return _u_PrpConType; }
            set
            {
                if (_u_PrpConType != value)
                {
                    _u_PrpConType = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_PrpConTypeChanged != null)
                        if (RaiseEvents)
                            U_PrpConTypeChanged(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_PrpConValueChanged;
        private double _u_PrpConValue;
        /// <summary>
        /// Doubles are compared exactly, so any bitwise difference counts as a change. For example
        /// 0.1 + 0.2 replacing 0.3 sets NeedUpdate.
        /// </summary>
        public double U_PrpConValue
        {
            get { return _u_PrpConValue; }
            set
            {
                if (_u_PrpConValue != value)
                {
                    _u_PrpConValue = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_PrpConValueChanged != null)
                        if (RaiseEvents)
                            U_PrpConValueChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_PrpConValueToChanged;
        private double _u_PrpConValueTo;
        public double U_PrpConValueTo
        {
            get { return _u_PrpConValueTo; }
            set
            {
                if (_u_PrpConValueTo != value)
                {
                    _u_PrpConValueTo = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_PrpConValueToChanged != null)
                        if (RaiseEvents)
                            U_PrpConValueToChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_OprCodeChanged;
        /// <summary>
        /// Comes from the parent operation cast to IOperation, or null when BaseUdo is not set.
        /// Assignments are discarded, and this property never raises U_OprCodeChanged.
        /// </summary>
        public string U_OprCode
        {
            get
            {
                if (BaseUdo == null)
                    return null;
                return ((IOperation)(object)BaseUdo).U_OprCode;
            }
            set { }

        }

        public event System.EventHandler U_UnitOfMeasureChanged;
        private string _u_UnitOfMeasure = string.Empty;
        public string U_UnitOfMeasure
        {
            get { return _u_UnitOfMeasure; }
            set
            {
                if (_u_UnitOfMeasure != value)
                {
                    _u_UnitOfMeasure = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_UnitOfMeasureChanged != null)
                        if (RaiseEvents)
                            U_UnitOfMeasureChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_WordCodeChanged;
        private string _u_WordCode = string.Empty;
        public string U_WordCode
        {
            get { return _u_WordCode; }
            set
            {
                if (_u_WordCode != value)
                {
                    _u_WordCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_WordCodeChanged != null)
                        if (RaiseEvents)
                            U_WordCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_RemarksChanged;
        private string _u_Remarks = string.Empty;
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (U_RemarksChanged != null)
                        if (RaiseEvents)
                            U_RemarksChanged(this, System.EventArgs.Empty);
                }
            }
        }
        #region IEnumerable
        /// <summary>
        /// Hides the base enumerator so that foreach over this type yields
        /// IOperationResourceProperties items.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<IOperationResourceProperties> GetEnumerator()
        {
            return new ChildBeansEnum<IOperationResourceProperties>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Unlike the two constructors below, this one does not attach the duplicate-code check to
        /// Before_U_PrpCodeChanged.
        /// </summary>
        public OperationResourceProperties(bool master)
            : base(master)
        {

        }

        /// <summary>
        /// Sets the row-number data source name and declares two extra string data sources:
        /// PropertyName bound to PrpNameDS, and WordName. It then subscribes the after-change
        /// handler for U_PrpCode before base.InitChild runs.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "RowNumDS";
            var UPropertyNameUds = new Core.Structures.UDSDeclaration("PropertyName", "PrpNameDS", typeof(string));
            UDSDeclaration.Add(UPropertyNameUds);
            var UWordUds = new Core.Structures.UDSDeclaration("WordName", "WordName", typeof(string));
            UDSDeclaration.Add(UWordUds);
            U_PrpCodeChanged += OperationResourcesProperties_U_PrpCodeChanged;
            base.InitChild();
        }

        public OperationResourceProperties(bool master, Core.IUDOBean udo)
            : base(master, udo)
        {
            Before_U_PrpCodeChanged += OperationResourceProperties_Before_U_PrpCodeChanged;
        }
        public OperationResourceProperties(ChildBeans child)
            : base(child)
        {
            Before_U_PrpCodeChanged += OperationResourceProperties_Before_U_PrpCodeChanged;
        }
        /// <summary>
        /// Scans the parent operation's OperationResourceProperties for another row, meaning a
        /// different U_LineNum, under the same U_OprRscCode that already uses the proposed code.
        /// For example, with rows 1 and 2 both under resource 5, setting row 2 to "P1" while row 1
        /// holds "P1" throws a UDOException carrying the translated CT_PF_BOM_ResPropExists
        /// message. A row under resource 6 holding "P1" does not count. Otherwise cancel stays
        /// false.
        /// </summary>
        void OperationResourceProperties_Before_U_PrpCodeChanged(object newValue, out bool cancel)
        {
            cancel = false;
            if (((IOperation)(object)this.BaseUdo).OperationResourceProperties.Where(p => p.U_OprRscCode == this.U_OprRscCode && p.U_LineNum != this.U_LineNum && p.U_PrpCode == newValue.ToString()).Select(p => 1).Count() != 0)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BOM_ResPropExists"), "Operations");
        }
        /// <summary>
        /// Returns early while the parent Operation reports ChangingFromUdo. Otherwise it creates a
        /// ResourceProperty document through the factory and loads the master record for the new
        /// code. It copies that record's remarks, which raises U_RemarksChanged in turn. It then
        /// copies each UDF value whose name this row also defines.
        /// </summary>
        void OperationResourcesProperties_U_PrpCodeChanged(object sender, System.EventArgs e)
        {
            if (((object)this.BaseUdo as Operation).ChangingFromUdo)
                return;

            CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty rp = Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ResourceProperty) as CylaLia.ProcessForce.API.Documents.ResourceProperty.IResourceProperty;
            rp.GetByRscPrpCode(this.U_PrpCode);
            U_Remarks = rp.U_RscPrpRemarks;
            foreach (var udfKey in rp.UDFItems.getUDFNames())
            {
                // A failure on one UDF is swallowed, so the remaining UDFs are still copied.
                try
                {
                    if (this.UDFItems.getUDFNames().Contains(udfKey))
                        this.UDFItems.Item(udfKey).Value = rp.UDFItems.Item(udfKey).Value;
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// A row counts as filled only when the property code is non-empty; no other field is
        /// checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(_u_PrpCode);
        }
        public string PrpName
        {
            get
            {
                if (string.IsNullOrEmpty(this.U_OprRscCode.ToString()))
                    return "";
                // Resolves the name through Technology.GetResourceName, passing the row's
                // operation-resource code as text. For example, 12 is passed as "12" and the
                // initial -1 as "-1". The lookup runs on every read.
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceName(Token, this.U_OprRscCode.ToString());
            }
        }
    }
}
