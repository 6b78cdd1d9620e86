/*
 * Holds three fixed-overhead numbers on a resource costing child row, each paired with a change
 * event. Every setter follows the same sequence: it ignores unchanged values, stores the new one,
 * and then does two things only while RaiseEvents is true: it sets NeedUpdate and notifies
 * subscribers.
 */
#region

using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

#endregion

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts, IUDOChildBean, IEnumerable<IResourceCostingCosts>
    {
        #region Properties

        /// <summary>
        /// Subscriptions are kept in the fixOHPrctChanged delegate, which the U_FixOHPrct setter
        /// invokes.
        /// </summary>
        public event EventHandler U_FixOHPrctChanged
        {
            add { fixOHPrctChanged += value; }
            remove { fixOHPrctChanged -= value; }
        }

        public double U_FixOHPrct
        {
            get { return _u_FixOHPrct; }
            set
            {
                // The comparison is an exact double comparison, so assigning an identical value
                // leaves NeedUpdate and the subscribers untouched.
                if (_u_FixOHPrct != value)
                {
                    _u_FixOHPrct = value;
                    // With RaiseEvents false, the new value is still stored, but the row is not
                    // flagged and no handler runs.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (fixOHPrctChanged != null && RaiseEvents)
                        fixOHPrctChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_FixOHPrctCostChanged
        {
            add { fixOHPrctCostChanged += value; }
            remove { fixOHPrctCostChanged -= value; }
        }

        public double U_FixOHPrctCost
        {
            get { return _u_FixOHPrctCost; }
            set
            {
                if (_u_FixOHPrctCost != value)
                {
                    _u_FixOHPrctCost = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (fixOHPrctCostChanged != null && RaiseEvents)
                        fixOHPrctCostChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_FixOHOtherChanged
        {
            // Handlers for this event live in aggd, which is the delegate the U_FixOHOther setter
            // invokes.
            add { aggd += value; }
            remove { aggd -= value; }
        }

        public double U_FixOHOther
        {
            get { return _u_FixOHOther; }
            set
            {
                if (_u_FixOHOther != value)
                {
                    _u_FixOHOther = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (aggd != null && RaiseEvents)
                        aggd(this, EventArgs.Empty);
                }
            }
        }
        #endregion

    }
}
