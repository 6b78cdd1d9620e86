/*
 * Holds three line fields (yield, net quantity and a close-task yes/no flag), each with a change
 * event raised from its setter. Each setter stores and notifies only when the new value differs
 * from the stored one. It raises its event only while RaiseEvents is true and a handler is
 * attached.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        public event EventHandler U_YieldChanged
        {
            add { uReworkQtyChangedHandler += value; }
            remove { uReworkQtyChangedHandler -= value; }
        }
        public double U_Yield { get => _U_Yield;
            set
            {
                // The comparison is an exact double comparison: writing 5.0 over 5.0 does nothing,
                // while 5.0 to 5.0001 stores the value and notifies.
                if (_U_Yield != value)
                {
                    _U_Yield = value;
                    if (uReworkQtyChangedHandler != null && RaiseEvents)
                        uReworkQtyChangedHandler(this, EventArgs.Empty);
                }
            } }

        public event EventHandler U_NetQtyChanged
        {
            add { netQtyChanged += value; }
            remove { netQtyChanged -= value; }
        }
        public double U_NetQty { get => _U_NetQty;
            set
            {
                // While IsBlockRecalculateQty is true the write is dropped entirely, so the old
                // value stays and no event fires.
                if (_U_NetQty != value &&!IsBlockRecalculateQty)
                {
                    _U_NetQty = value;
                    if (netQtyChanged != null && RaiseEvents)
                        netQtyChanged(this, EventArgs.Empty);
                }
            } }

        public event EventHandler U_CloseTaskChanged
        {
            add { closeTaskChanged += value; }
            remove { closeTaskChanged -= value; }
        }
        /// <summary>
        /// Maps the enum values 1 and 2 to the codes "Y" and "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_CloseTask
        {
            get => _U_CloseTask;
            set
            {
                if (_U_CloseTask != value)
                {
                    _U_CloseTask = value;
                    if (closeTaskChanged != null && RaiseEvents)
                        closeTaskChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
