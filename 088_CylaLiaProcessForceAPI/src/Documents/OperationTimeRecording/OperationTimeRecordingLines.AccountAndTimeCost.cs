/*
 * Holds the remarks, account code and time cost of an operation time recording line, each as a
 * property paired with a change event. Each setter stores a value only when it differs from the
 * current one, then notifies subscribers through its backing delegate if RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        /// <summary>
        /// Subscribers are combined into remarksChangedHandler, the delegate the U_Remarks setter
        /// invokes.
        /// </summary>
        public event EventHandler U_RemarksChanged
        {
            add { remarksChangedHandler += value; }
            remove { remarksChangedHandler -= value; }
        }
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    // The field is set before the handler runs, so handlers read the new value;
                    // with RaiseEvents false the value still changes but no notification follows
                    // later.
                    _u_Remarks = value;
                    if (remarksChangedHandler != null && RaiseEvents)
                    {
                        remarksChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_AcctCodeChanged
        {
            add { acctCodeChangedHandler += value; }
            remove { acctCodeChangedHandler -= value; }
        }
        public string U_AcctCode
        {
            get { return _u_AcctCode; }
            set
            {
                // A null or empty code clears the account code like any other change.
                if (_u_AcctCode != value)
                {
                    _u_AcctCode = value;
                    if (acctCodeChangedHandler != null && RaiseEvents)
                    {
                        acctCodeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_TimeCostChanged
        {
            add { timeCostChangedHandler += value; }
            remove { timeCostChangedHandler -= value; }
        }
        public double U_TimeCost
        {
            get { return _u_TimeCost; }
            set
            {
                // With NaN this comparison is always true, so assigning NaN again fires the event
                // each time.
                if (_u_TimeCost != value)
                {
                    _u_TimeCost = value;
                    if (timeCostChangedHandler != null && RaiseEvents)
                    {
                        timeCostChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
