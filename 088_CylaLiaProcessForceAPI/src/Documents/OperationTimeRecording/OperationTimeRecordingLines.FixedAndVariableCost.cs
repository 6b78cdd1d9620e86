/*
 * Adds two cost values and a receipted quantity to an operation time recording line, each a double
 * paired with a change event. The event accessors forward subscriptions to private handler fields,
 * which the setters invoke. A setter stores a new value only when it differs from the current one,
 * and notifies only when a handler exists and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using System;
using CylaLia.ProcessForce.API.Core.Annotations;


namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {

        /// <summary>
        /// Subscribers are combined with delegate +=, so several handlers can be attached and each
        /// is called in subscription order.
        /// </summary>
        public event EventHandler U_FixedCostChanged
        {
            add { fixedCostChangedHandler += value; }
            remove { fixedCostChangedHandler -= value; }
        }
        [VersionInfo(From = "10.10.4000.47")]
        public double U_FixedCost
        {
            get
            { return _u_FixedCost; }
            set
            {
                // Comparison is exact, so assigning an equal value stores nothing and raises no
                // event.
                if (_u_FixedCost != value)
                {
                    _u_FixedCost = value;
                    // With RaiseEvents false the value is still stored, just silently.
                    if (fixedCostChangedHandler != null && RaiseEvents)
                        fixedCostChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_VariableCostChanged
        {
            add { variableCostChangedHandler += value; }
            remove { variableCostChangedHandler -= value; }
        }
        [VersionInfo(From = "10.10.4000.47")]
        public double U_VariableCost
        {
            get
            { return _u_VariableCost; }
            set
            {
                if (_u_VariableCost != value)
                {
                    _u_VariableCost = value;
                    if (variableCostChangedHandler != null && RaiseEvents)
                        variableCostChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_ReceiptedQtyChanged
        {
            add { receiptedQtyChangedHandler += value; }
            remove { receiptedQtyChangedHandler -= value; }
        }
        [VersionInfo(From = "10.20.110")]
        public double U_ReceiptedQty
        {
            get
            { return _U_ReceiptedQty; }
            set
            {
                // While IsBlockRecalculateQty is true, any assignment is ignored: the value stays
                // unchanged and no event fires.
                if (_U_ReceiptedQty != value && !IsBlockRecalculateQty)
                {
                    _U_ReceiptedQty = value;
                    if (receiptedQtyChangedHandler != null && RaiseEvents)
                        receiptedQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
