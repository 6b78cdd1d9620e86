/*
 * Three properties, LogInst, UserSign and Transfered, each store a value in a backing field and
 * notify listeners when it changes. Each property's Changed event keeps its handlers in its own
 * delegate slot (04, 05 and 06), and the setter invokes that slot directly with empty event
 * arguments.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    partial class ItemText : UDOBean, IItemText
    {

        /// <summary>
        /// Represents the value of the <see cref="IItemText.LogInst"/> property.
        /// </summary>        
        public event EventHandler LogInstChanged
        {
            add
            {
                // The event has no delegate of its own; subscribing adds to the shared slot that
                // the LogInst setter invokes.
                EventHandlerSlot04 += value;
            }
            remove
            {
                EventHandlerSlot04 -= value;
            }
        }
        ///<inheritdoc/>
        public int LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                // Assigning the current value again, for example 5 over 5, leaves the field alone
                // and fires nothing.
                if (_logInst != value)
                {
                    _logInst = value;
                    // When RaiseEvents is false, the new value is still stored, but no handler is
                    // notified, and no later call repeats the missed notification.
                    if (EventHandlerSlot04 != null && RaiseEvents)
                    {
                        this.EventHandlerSlot04(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Represents the value of the <see cref="IItemText.UserSign"/> property.
        /// </summary>        
        public event EventHandler UserSignChanged
        {
            add
            {
                EventHandlerSlot05 += value;
            }
            remove
            {
                EventHandlerSlot05 -= value;
            }
        }
        ///<inheritdoc/>
        public int UserSign
        {
            get
            {
                return _userSign;
            }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    // The null check skips the call when UserSign has no subscribers.
                    if (EventHandlerSlot05 != null && RaiseEvents)
                    {
                        this.EventHandlerSlot05(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        
        /// <summary>
        /// Represents the value of the <see cref="IItemText.Transfered"/> property.
        /// </summary>        
        public event EventHandler TransferedChanged
        {
            add
            {
                EventHandlerSlot06 += value;
            }
            remove
            {
                EventHandlerSlot06 -= value;
            }
        }
        ///<inheritdoc/>
        public string Transfered
        {
            get
            {
                return _transfered;
            }
            set
            {
                // String inequality compares contents, so an equal string in a new instance raises
                // nothing, while changing from null to an empty string counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (EventHandlerSlot06 != null && RaiseEvents)
                    {
                        this.EventHandlerSlot06(this, System.EventArgs.Empty);
                    }
                }
            }
        }

    }
}
