/*
 * Holds the closed and cleared yes/no flags of an operation time recording adjustment line, and
 * publishes a change event for each. Each setter writes its backing field and notifies subscribers
 * only when the value really differs and RaiseEvents is true. Event accessors add or remove
 * delegates on private handler fields, which the setters then invoke directly.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Model;
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        public event EventHandler U_ClosedChanged
        {
            add
            {
                closedChangedHandler += value;
            }
            remove
            {
                closedChangedHandler -= value;
            }
        }

        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Closed
        {
            get
            {
                return _U_Closed;
            }
            set
            {
                // Comparing first means a repeated assignment is a no-op: setting Y when the flag
                // is already Y raises nothing.
                if (_U_Closed != value)
                {
                    _U_Closed = value;
                    // With RaiseEvents false the value still changes, but silently; with no
                    // subscribers the null handler is never invoked.
                    if (closedChangedHandler != null && RaiseEvents)
                        closedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_IsClearedChanged
        {
            add
            {
                isClearedChangedHandler += value;
            }
            remove
            {
                isClearedChangedHandler -= value;
            }
        }

        public bool IsBlockRecalculateQty { get; set; }

        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_IsCleared
        {
            get
            {
                return _U_IsCleared;
            }
            set
            {
                if (_U_IsCleared != value)
                {
                    _U_IsCleared = value;
                    if (isClearedChangedHandler != null && RaiseEvents)
                        isClearedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Being internal, only code inside this assembly can subscribe to status changes.
        /// </summary>
        internal event EventHandler OperationStatusChanged
        {
            add
            {
                operationStatusChangedHandler += value;
            }
            remove
            {
                operationStatusChangedHandler -= value;
            }
        }
    }
}
