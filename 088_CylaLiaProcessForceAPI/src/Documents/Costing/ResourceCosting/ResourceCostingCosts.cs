/*
 * Represents one cost row of a resource costing document as a child bean. It exposes a 1-based row
 * number, enumerates through a ChildBeansEnum built over this instance, and keeps a code, cost
 * type, remarks and overhead figures in private fields. The Code setter shows how changes are
 * tracked: a new value marks the row as needing an update and raises CodeChanged, but only while
 * RaiseEvents is on. InitChild registers the row-number field before base initialisation, and
 * IsRowFilled counts a row as filled only once a cost type is set.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts
    {

        public string DS_RowNo
        {
            get
            {
                // CurrentPos is zero-based here, so position 0 is shown as "1".
                return (this.CurrentPos + 1).ToString();
            }
        }

        public System.Collections.Generic.IEnumerator<IResourceCostingCosts> GetEnumerator()
        {
            // The enumerator is built over this same instance and yields items typed as
            // IResourceCostingCosts.
            return new ChildBeansEnum<IResourceCostingCosts>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path reuses the generic enumerator, so both yield the same items.
            return GetEnumerator();
        }
        /// <summary>
        /// Text fields start as empty strings rather than null, so an unset value reads as "".
        /// </summary>
        private string _code = string.Empty;
        private string _object = string.Empty;
        private string _u_CostType = string.Empty;
        private string _u_Remarks = string.Empty;
        public ResourceCostingCosts(bool master)
            : base(master)
        {
        }
        public ResourceCostingCosts(ChildBeans childBeans)
            : base(childBeans)
        {
        }
        public ResourceCostingCosts(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Maps DS_RowNo to "RCT1RowNo" before base.InitChild runs, so the entry exists during
            // base initialisation.
            List_DynamicFields.Add("DS_RowNo", "RCT1RowNo");
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // A row without a cost type counts as empty, whatever its other values.
            if (!string.IsNullOrEmpty(this.U_CostType))
                return true;
            else
                return false;

        }

        private EventHandler codeChanged;

        /// <summary>
        /// The accessors forward to the private codeChanged delegate, which the Code setter
        /// invokes.
        /// </summary>
        public event EventHandler CodeChanged
        {
            add
            {
                codeChanged += value;
            }
            remove
            {
                codeChanged -= value;
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Assigning the current value again does nothing: no dirty flag and no event.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents off, the value still changes but NeedUpdate is left as it
                    // was.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    // The null check skips the call when nobody has subscribed.
                    if (codeChanged != null && RaiseEvents)
                        codeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// From here on, each value field is followed by an EventHandler field; the double fields
        /// start at 0.
        /// </summary>
        private int _lineId;

        private EventHandler lineIdChangedHandler;

        private EventHandler objectChangedHandler;

        private int _logInst;

        private EventHandler logInstChangedHandler;

        private EventHandler _U_RemarksChanged;

        private double _u_HourRateOH;

        private EventHandler hourRateChanged;

        private double _u_FixOH;

        private EventHandler _U_FixOHChanged;

        private double _u_FixOHPrct;

        private EventHandler fixOHPrctChanged;

        private double _u_FixOHPrctCost;

        private EventHandler fixOHPrctCostChanged;

        private double _u_FixOHOther;

        private EventHandler _U_FixOHOtherChanged;

        private double _u_FixOHSubTotal;

        private EventHandler _U_FixOHSubTotalChanged;

        private double _u_VarOH;

        private EventHandler varOHChanged;

        private double _u_VarOHPrct;

        private EventHandler _U_VarOHPrctChanged;

        private double _u_VarOHPrctCost;

        private EventHandler _U_VarOHPrctCostChanged;

        private double _u_VarOHOther;

        private EventHandler _U_VarOHOtherChanged;

        private double _u_VarOHSubTotal;

        private EventHandler subTotalChangedHandler;

        private double _u_Total;

        private EventHandler totalChanged;

        private EventHandler _U_CostTypeChanged;

    }
}
