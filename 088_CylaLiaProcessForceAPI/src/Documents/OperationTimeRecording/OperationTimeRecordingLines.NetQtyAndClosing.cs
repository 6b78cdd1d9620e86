/*
 * Holds a line's net quantity and two yes/no flags, each with a change event. Each event adds and
 * removes subscribers on its own private delegate. Each setter stores a value only when it differs
 * from the current one, and fires the delegate only when it has subscribers and RaiseEvents is
 * true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using System;

    using Core;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Enumerators;

    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        public event EventHandler U_NetQtyChanged
        {
            add { netQtyChangedHandler += value; }
            remove { netQtyChangedHandler -= value; }
        }
        public double U_NetQty
        {
            get { return _U_NetQty; }
            set
            {
                // While IsBlockRecalculateQty is true, the assignment is dropped and the old value
                // is kept. The exact double comparison counts 0.1+0.2 against 0.3 as a change.
                if (_U_NetQty != value && !IsBlockRecalculateQty)
                {
                    _U_NetQty = value;
                    if (netQtyChangedHandler != null && RaiseEvents)
                        netQtyChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_CloseTaskChanged
        {
            add { closeTaskChangedHandler += value; }
            remove { closeTaskChangedHandler -= value; }
        }
        /// <summary>
        /// The attribute pairs enum values 1 and 2 with the stored codes "Y" and "N".
        /// </summary>
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_CloseTask
        {
            get { return _U_CloseTask; }
            set
            {
                // Unlike U_NetQty, no block flag applies here, so only an equal value is ignored.
                if (_U_CloseTask != value)
                {
                    _U_CloseTask = value;
                    if (closeTaskChangedHandler != null && RaiseEvents)
                        closeTaskChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_ClosedChanged
        {
            add { closedChangedHandler += value; }
            remove { closedChangedHandler -= value; }
        }
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Closed
        {
            get { return _U_Closed; }
            set
            {
                if (_U_Closed != value)
                {
                    _U_Closed = value;
                    if (closedChangedHandler != null && RaiseEvents)
                        closedChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
