/*
 * Adds to the BatchTemplate partial class two string fields and one int counter, each with its own
 * change event. A setter stores a new value only when it differs from the current one. It then
 * calls that property's handler field if the field has subscribers and RaiseEvents is true. The
 * event add and remove accessors update the same handler fields without locks, so concurrent
 * subscriptions are not lost.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    internal partial class BatchTemplate : UDOBean, IBatchTemplate
    {


        public event EventHandler U_SuppTemplateChanged
        {
            add
            {
                EventHandler current = priorityChangedHandlers, previous;
                // Delegate.Combine builds a new delegate and leaves the old one intact.
                // CompareExchange installs the result only if the field still holds the delegate
                // read in this pass. Otherwise it returns the newer value and the loop retries, so
                // a concurrent add or remove is not overwritten.
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref priorityChangedHandlers, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = priorityChangedHandlers, previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last matching occurrence of value and yields null
                    // once no handlers remain. If value was never subscribed, the same delegate
                    // comes back and the exchange leaves the field as it was.
                    current = Interlocked.CompareExchange(ref priorityChangedHandlers, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string U_SuppTemplate
        {

            get => _u_SuppTemplate;
            set
            {
                // String != compares contents, so assigning an equal string raises nothing. Null
                // and empty count as different values here.
                if (_u_SuppTemplate != value)
                {
                    _u_SuppTemplate = value;
                    // While RaiseEvents is false the new value is still stored, but subscribers
                    // are not told.
                    if (priorityChangedHandlers != null && RaiseEvents)
                        priorityChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_SuppDateFormatChanged
        {
            add
            {
                // Same lock-free pattern as U_SuppTemplateChanged, applied to
                // sequenceChangedHandlers.
                EventHandler current = sequenceChangedHandlers, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref sequenceChangedHandlers, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = sequenceChangedHandlers, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref sequenceChangedHandlers, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string U_SuppDateFormat
        {

            get => _u_SuppDateFormat;
            set
            {
                if (_u_SuppDateFormat != value)
                {
                    _u_SuppDateFormat = value;
                    // This setter notifies the handlers subscribed through
                    // U_SuppDateFormatChanged, which live in sequenceChangedHandlers.
                    if (sequenceChangedHandlers != null && RaiseEvents)
                        sequenceChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_SuppCounterChanged
        {
            add
            {
                // Same lock-free pattern again, applied to activeChangedHandlers.
                EventHandler current = activeChangedHandlers, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref activeChangedHandlers, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = activeChangedHandlers, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref activeChangedHandlers, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public int U_SuppCounter
        {

            get => _u_SuppCounter;
            set
            {
                // For example, setting 5 when the counter is already 5 does nothing, while setting
                // 6 stores it and notifies subscribers.
                if (_u_SuppCounter != value)
                {
                    _u_SuppCounter = value;
                    if (activeChangedHandlers != null && RaiseEvents)
                        activeChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
