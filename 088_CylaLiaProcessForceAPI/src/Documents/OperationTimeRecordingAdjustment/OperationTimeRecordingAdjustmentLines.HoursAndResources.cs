/*
 * Holds an adjustment line's working hours, resource count and target entry, each as a property
 * paired with a change event. Subscribers sit in delegate fields updated by lock-free
 * compare-and-swap loops, so concurrent add and remove calls don't lose each other's handlers.
 * Each setter writes its backing field first and notifies only when the value differs and
 * RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    using CylaLia.ProcessForce.API.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;

    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines, IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentLines>, IEnumerable
    {
        /// <summary>
        /// Subscribers of U_NrOfResourcesChanged; null while nobody is subscribed.
        /// </summary>
        private EventHandler nrOfResourcesHandler;
        /// <summary>
        /// Subscribers of U_WorkingHoursChanged; null while nobody is subscribed.
        /// </summary>
        private EventHandler workingHoursHandler;
        public event EventHandler U_WorkingHoursChanged
        {
            add
            {
                EventHandler current = workingHoursHandler, previous;
                do
                {
                    previous = current;
                    // CompareExchange stores the combined delegate only if the field still holds
                    // previous, otherwise it returns the newer list and the loop retries. Example:
                    // two threads add A and B to an empty list; one wins, the other sees current
                    // differ from previous and recombines onto the winner's list, giving A plus B.
                    current = Interlocked.CompareExchange(ref workingHoursHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = workingHoursHandler, previous;
                do
                {
                    previous = current;
                    // Removing the last handler leaves null, which makes the setter skip
                    // notification.
                    current = Interlocked.CompareExchange(ref workingHoursHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        [CylaLia.Core.DI.Attributes.TimeSpanType]
        public TimeSpan U_WorkingHours
        {
            get { return this._u_WorkingHours; }
            set
            {
                // Assigning the value already held raises nothing.
                if (this._u_WorkingHours != value)
                {
                    this._u_WorkingHours = value;
                    // The event fires after the field is updated, so handlers reading
                    // U_WorkingHours see the new value.
                    if (workingHoursHandler != null && RaiseEvents) workingHoursHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_NrOfResourcesChanged
        {
            add
            {
                EventHandler current = nrOfResourcesHandler, previous;
                do
                {
                    previous = current;
                    // Same retry scheme as the working-hours event, on its own field.
                    current = Interlocked.CompareExchange(ref nrOfResourcesHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = nrOfResourcesHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref nrOfResourcesHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public int U_NrOfResources
        {
            get { return this._u_NrOfResources; }
            set
            {
                if (this._u_NrOfResources != value)
                {
                    this._u_NrOfResources = value;
                    // Not raised while RaiseEvents is false, even though the count still changes.
                    if (nrOfResourcesHandler != null && RaiseEvents) nrOfResourcesHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_TargetEntryChanged
        {
            add
            {
                // uTargetEntryChangedHandler uses the same compare-and-swap scheme.
                EventHandler current = uTargetEntryChangedHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref uTargetEntryChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = uTargetEntryChangedHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref uTargetEntryChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public int U_TargetEntry
        {
            get { return this._u_TargetEntry; }
            set
            {
                if (this._u_TargetEntry != value)
                {
                    this._u_TargetEntry = value;
                    // Fires only on a real change and only while RaiseEvents is true.
                    if (uTargetEntryChangedHandler != null && RaiseEvents) uTargetEntryChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
