/*
 * Holds three values of a resource costing cost row, a cost type string and two doubles, each with
 * its own change event. Every setter follows one pattern: it ignores a value equal to the current
 * one, stores the new value, and only when RaiseEvents is true sets NeedUpdate and notifies
 * subscribers. With RaiseEvents false, values change silently and the row is not marked for
 * update.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts
    {

        #region U_CostType

        /// <summary>
        /// Handlers are kept in the agfy delegate, which the U_CostType setter invokes.
        /// </summary>
        public event EventHandler U_CostTypeChanged
        {
            add
            {
                agfy += value;
            }
            remove
            {
                agfy -= value;
            }
        }

        public string U_CostType
        {
            get
            {
                return _u_CostType;
            }
            set
            {
                if (_u_CostType == value)
                {
                    return;
                }
    
		        // The value is stored before the flag and event, so handlers already read the new
		        // value.
		        _u_CostType = value;
		        if (RaiseEvents)
                { 
                    NeedUpdate = true;
                }
                if (agfy != null && RaiseEvents)
                {
                    agfy(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region U_HourRateOH

        public event EventHandler U_HourRateChanged
        {
            add
            {
                hourRateChanged += value;
            }
            remove
            {
                hourRateChanged -= value;
            }
        }

        /// <summary>
        /// Backed by _u_HourRateOH, and its event is raised through hourRateChanged.
        /// </summary>
        public double U_HourRate
        {
            get
            {
                return _u_HourRateOH;
            }
            set
            {
                if (_u_HourRateOH == value)
                {
                    return;
                }
    
		        _u_HourRateOH = value;
		        if (RaiseEvents)
                { 
                    NeedUpdate = true;
                }
                if (hourRateChanged != null && RaiseEvents)
                {
                    hourRateChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_FixOH

        public event EventHandler U_FixOHChanged
        {
            add
            {
                agga += value;
            }
            remove
            {
                agga -= value;
            }
        }

        public double U_FixOH
        {
            get
            {
                return _u_FixOH;
            }
            set
            {
                // Doubles are compared exactly, so a value differing only by rounding still counts
                // as a change and raises the event.
                if (_u_FixOH == value)
                {
                    return;
                }
    
		        _u_FixOH = value;
		        if (RaiseEvents)
                { 
                    NeedUpdate = true;
                }
                // The null check skips the call when nobody has subscribed.
                if (agga != null && RaiseEvents)
                {
                    agga(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
