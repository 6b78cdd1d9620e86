/*
 * Holds two string properties, U_ItemUniqueId and U_HelpFilePath, each with its own change event
 * whose handlers live in handlerSlot16 and handlerSlot17. Subscribing and unsubscribing update
 * those fields with a lock-free compare-exchange loop, so concurrent add and remove calls do not
 * overwrite each other. Each setter stores a differing value, then raises the matching event only
 * when handlers exist and RaiseEvents is true.
 */
using System;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    partial class HelpConfig : CylaLia.ProcessForce.API.Core.UDOBean, IHelpConfig
    {
        public event EventHandler U_ItemUniqueIdChanged
        {
            add
            {
                EventHandler current = handlerSlot16, previous;
                do
                {
                    previous = current;
                    // CompareExchange writes the combined delegate only if the field still equals
                    // previous; otherwise it returns the newer delegate, and the loop recombines
                    // on top of it, so a handler added by another thread meanwhile is kept.
                    current = Interlocked.CompareExchange(ref handlerSlot16, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = handlerSlot16, previous;
                do
                {
                    previous = current;
                    // If value was never subscribed, Delegate.Remove returns previous unchanged
                    // and the loop ends after one pass.
                    current = Interlocked.CompareExchange(ref handlerSlot16, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string U_ItemUniqueId
        {
            get { return _u_ItemUniqueId; }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, raises nothing.
                if (_u_ItemUniqueId != value)
                {
                    _u_ItemUniqueId = value;
                    // The value is stored even when events are suppressed or nobody listens; only
                    // the notification is skipped.
                    if (handlerSlot16 != null && this.RaiseEvents)
                        // ReSharper disable once PossibleNullReferenceException
                        handlerSlot16(this, EventArgs.Empty);

                }
            }
        }
        public event EventHandler U_HelpFilePathChanged
        {
            add
            {
                EventHandler current = handlerSlot17, previous;
                do
                {
                    previous = current;
                    // Same retry pattern as above, applied to the help file path handlers.
                    current = Interlocked.CompareExchange(ref handlerSlot17, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = handlerSlot17, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref handlerSlot17, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        public string U_HelpFilePath
        {
            get { return _u_HelpFilePath; }
            set
            {
                if (_u_HelpFilePath != value)
                {
                    _u_HelpFilePath = value;
                    // Handlers receive this instance as sender and EventArgs.Empty, so they must
                    // read U_HelpFilePath to get the new value.
                    if (handlerSlot17 != null && this.RaiseEvents)
                        // ReSharper disable once PossibleNullReferenceException
                        handlerSlot17(this, EventArgs.Empty);

                }
            }
        }
    }
}
