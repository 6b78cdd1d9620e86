/*
 * Holds one row of overhead costs for resource costing: the row's columns plus a row number, a
 * filled check and typed enumeration. Each column is a property whose setter stores a new value
 * only when it differs from the current one. When RaiseEvents is on, the setter then sets
 * NeedUpdate and fires that column's own change event, so changes made while RaiseEvents is off
 * are stored silently. InitChild registers the computed row number under a second name, and
 * enumeration goes through ChildBeansEnum typed as IResourceCostingOverheadCosts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal class ResourceCostingOverheadCosts : ChildBeans, IResourceCostingOverheadCosts
    {
        /// <summary>
        /// All three constructors only forward their arguments to ChildBeans; none of them sets any
        /// field here.
        /// </summary>
        public ResourceCostingOverheadCosts(bool master) : base(master) { }

        public ResourceCostingOverheadCosts(ChildBeans childBeans)
            : base(childBeans) { }

        public ResourceCostingOverheadCosts(bool master, IUDOBean masterbean) : base(master, masterbean) { }
        public override void InitChild()
        {
            // Pairs the computed DS_RowNo property with the name RCT2_RowNo in List_DynamicFields.
            List_DynamicFields.Add("DS_RowNo", "RCT2_RowNo");
        }
        /// <summary>
        /// One-based and computed on every read: CurrentPos 0 gives "1" and CurrentPos 4 gives "5";
        /// nothing is stored.
        /// </summary>
        public string DS_RowNo { get { return (CurrentPos + 1).ToString(); } }
        public bool DS_IsRowFilled
        {
            get
            {
                // A row counts as filled only when the time type, overhead type and subtype are
                // all other than Unknown and the overhead type code is neither null nor empty. The
                // name, U_Value, Code, LineId, Object and LogInst are ignored, so a row whose
                // U_Value is 0 can still be filled.
                if (U_ResourceTimeType != ResourceTimeType.Unknown &&
                    !string.IsNullOrEmpty(U_OverheadTypeCode) && U_OverheadType != OverheadType.Unknown &&
                    U_OverheadSubtype != OverheadSubtype.Unknown) return true;
                return false;
            }
        }

        public override bool IsRowFilled()
        {
            // Delegates to DS_IsRowFilled so the method and the property can never disagree.
            return DS_IsRowFilled;
        }

        /// <summary>
        /// Hides the base enumerator with one typed as IResourceCostingOverheadCosts; the
        /// non-generic version below returns this same enumerator, so both views iterate through
        /// ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IResourceCostingOverheadCosts> GetEnumerator()
        {
            return new ChildBeansEnum<IResourceCostingOverheadCosts>(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #region fields

        public event EventHandler CodeChanged;
        private string _code = String.Empty;

        /// <summary>
        /// Same pattern for every column below: assigning an equal value does nothing. A different
        /// value is stored first, so handlers already read the new value, and NeedUpdate and the
        /// event follow only while RaiseEvents is true.
        /// </summary>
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
                    _code = value;
                    // Only ever sets NeedUpdate to true; nothing in this class clears it.
                    if (RaiseEvents) NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;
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
                    if (RaiseEvents) NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;
        private string _object = String.Empty;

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
                    if (RaiseEvents) NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LogInstChanged;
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
                    if (RaiseEvents) NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ResourceTimeTypeChanged;
        /// <summary>
        /// Starts as Unknown, which keeps a new row unfilled until a time type is assigned.
        /// </summary>
        private ResourceTimeType _u_ResourceTimeType = ResourceTimeType.Unknown;

        /// <summary>
        /// The attribute lists five integers and five string codes in matching order, starting at
        /// 1.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {1, 2, 3, 4, 5 },
new string[] { "UNKWN","QUEUE", "SETUP", "RUN", "STOCK" }, 1)]
        public ResourceTimeType U_ResourceTimeType
        {
            get
            {
                return _u_ResourceTimeType;
            }
            set
            {
                if (_u_ResourceTimeType != value)
                {
                    _u_ResourceTimeType = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_ResourceTimeTypeChanged != null && RaiseEvents) U_ResourceTimeTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OverheadTypeCodeChanged;
        /// <summary>
        /// Starts empty, and an empty or null code alone is enough to make the row unfilled.
        /// </summary>
        private string _u_OverheadTypeCode = String.Empty;

        public string U_OverheadTypeCode
        {
            get
            {
                return _u_OverheadTypeCode;
            }
            set
            {
                if (_u_OverheadTypeCode != value)
                {
                    _u_OverheadTypeCode = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_OverheadTypeCodeChanged != null && RaiseEvents) U_OverheadTypeCodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OverheadTypeNameChanged;
        private string _u_OverheadTypeName = String.Empty;

        public string U_OverheadTypeName
        {
            get
            {
                return _u_OverheadTypeName;
            }
            set
            {
                if (_u_OverheadTypeName != value)
                {
                    _u_OverheadTypeName = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_OverheadTypeNameChanged != null && RaiseEvents) U_OverheadTypeNameChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OverheadTypeChanged;
        /// <summary>
        /// Starts as Unknown, so the row stays unfilled until an overhead type is chosen.
        /// </summary>
        private OverheadType _u_OverheadType = OverheadType.Unknown;

        /// <summary>
        /// Three integers are paired in order with three single-letter codes.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {1, 2, 3},
new string[] { "U","F", "V"}, 1)]
        public OverheadType U_OverheadType
        {
            get
            {
                return _u_OverheadType;
            }
            set
            {
                if (_u_OverheadType != value)
                {
                    _u_OverheadType = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_OverheadTypeChanged != null && RaiseEvents) U_OverheadTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_OverheadSubtypeChanged;
        /// <summary>
        /// Starts as Unknown, so the subtype must also be set before the row counts as filled.
        /// </summary>
        private OverheadSubtype _u_OverheadSubtype = OverheadSubtype.Unknown;

        /// <summary>
        /// Seven integers are listed against seven codes in the same order.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[] {1, 2, 3, 4, 5, 6, 7 },
new string[] { "U","F", "FO", "V", "VO", "FP", "VP"}, 1)]
        public OverheadSubtype U_OverheadSubtype
        {
            get
            {
                return _u_OverheadSubtype;
            }
            set
            {
                if (_u_OverheadSubtype != value)
                {
                    _u_OverheadSubtype = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_OverheadSubtypeChanged != null && RaiseEvents) U_OverheadSubtypeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ValueChanged;

        private double _u_Value;

        public double U_Value
        {
            get
            {
                return _u_Value;
            }
            set
            {
                // Doubles are compared exactly here, so any difference, however small, is treated
                // as a change and raises the event.
                if (_u_Value != value)
                {
                    _u_Value = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_ValueChanged != null && RaiseEvents) U_ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion fields
    }
}
