/*
 * Holds the time, fixed and variable cost values of an adjustment line. Each setter stores a new
 * value and then raises its own change event, but only when the value really differs and
 * RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {

        /// <summary>
        /// Subscriptions go straight into the timeCostHandler delegate, so the setter can invoke it
        /// without a separate raise method.
        /// </summary>
        public event EventHandler U_TimeCostChanged
        {
            add { timeCostHandler += value; }
            remove { timeCostHandler -= value; }
        }

        public double U_TimeCost
        {
            get { return _u_TimeCost; }
            set
            {
                // The double comparison is exact, so assigning an equal value does nothing.
                // Assigning NaN always counts as a change, because NaN never equals itself.
                if (_u_TimeCost != value)
                {
                    _u_TimeCost = value;
                    // With RaiseEvents false, the new value is still stored but listeners are not
                    // told.
                    if (timeCostHandler != null && RaiseEvents)
                        timeCostHandler(this, EventArgs.Empty);
                }
            }
        }



        public event EventHandler U_FixedCostChanged
        {
            add { fixedCostHandler += value; }
            remove { fixedCostHandler -= value; }
        }

        public double U_FixedCost
        {
            get { return _u_FixedCost; }
            set
            {
                if (_u_FixedCost != value)
                {
                    _u_FixedCost = value;
                    // Like the time cost, the event fires after the field is updated, so handlers
                    // read the new value.
                    if (fixedCostHandler != null && RaiseEvents)
                        fixedCostHandler(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_VariableCostChanged
        {
            add { uVariableCostChangedHandler += value; }
            remove { uVariableCostChangedHandler -= value; }
        }

        public double U_VariableCost
        {
            get { return _u_VariableCost; }
            set
            {
                if (_u_VariableCost != value)
                {
                    _u_VariableCost = value;
                    // Subscribers that read U_VariableCost here see the new value.
                    if (uVariableCostChangedHandler != null && RaiseEvents)
                        uVariableCostChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
