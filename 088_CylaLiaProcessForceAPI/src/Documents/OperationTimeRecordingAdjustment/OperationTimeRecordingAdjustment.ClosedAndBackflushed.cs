/*
 * Holds the closed flag, the backflushed flag and a second reference text for the adjustment
 * document as properties that store a value and notify subscribers when it actually changes. Each
 * event's add and remove accessors forward to a private delegate field, and the matching setter
 * invokes that same delegate. A setter raises its event only while RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Subscribers are kept in closedChangedHandler, which is the delegate the U_Closed setter
        /// calls.
        /// </summary>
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

        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Closed
        {
            get
            {
                return this._u_Closed;
            }
            set
            {
                // Assigning the current value does nothing, so setting Y when it is already Y
                // raises no event.
                if (this._u_Closed != value)
                {
                    this._u_Closed = value;
                    // The null check skips the call when nobody has subscribed. With RaiseEvents
                    // false the value still changes, but no event is raised.
                    if (closedChangedHandler != null && RaiseEvents)
                        closedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BackflushedChanged
        {
            add
            {
                backflushedChangedHandler += value;
            }
            remove
            {
                backflushedChangedHandler -= value;
            }
        }

        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_Backflushed
        {
            get
            {
                return this._u_Backflushed;
            }
            set
            {
                if (this._u_Backflushed != value)
                {
                    this._u_Backflushed = value;
                    // Same rule as U_Closed: the value is stored first, so handlers read the new
                    // value.
                    if (backflushedChangedHandler != null && RaiseEvents)
                        backflushedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_Ref2Changed
        {
            add
            {
                ref2ChangedHandler += value;
            }
            remove
            {
                ref2ChangedHandler -= value;
            }
        }

        public string U_Ref2
        {
            get
            {
                return this._u_Ref2;
            }
            set
            {
                // String != compares contents, so an equal string in a different instance raises
                // no event, while null to empty counts as a change.
                if (this._u_Ref2 != value)
                {
                    this._u_Ref2 = value;
                    if (ref2ChangedHandler != null && RaiseEvents)
                        ref2ChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
