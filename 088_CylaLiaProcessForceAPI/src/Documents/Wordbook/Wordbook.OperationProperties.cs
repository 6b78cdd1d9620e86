/*
 * Adds two string properties to the partial Wordbook, each with its own change event; a setter
 * stores a value only when it differs, then notifies subscribers if RaiseEvents allows.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    partial class Wordbook : UDOBean, IWordbook
    {
        /// <summary>
        /// Delegate behind U_OperPropChanged, invoked by the U_OperProp setter.
        /// </summary>
        private EventHandler RemarksChangedHandler;
        /// <summary>
        /// Delegate behind U_OperIoPropChanged, invoked by the U_OperIoProp setter.
        /// </summary>
        private EventHandler WordNameChangedHandler;
        public event EventHandler U_OperPropChanged
        {
            add { RemarksChangedHandler += value; }
            remove { RemarksChangedHandler -= value; }
        }

        public string U_OperProp
        {
            get => _u_OperProp;
            set
            {
                // Strings compare by value, so assigning an equal value (or null over null)
                // changes nothing and raises no event.
                if (_u_OperProp != value)
                {
                    _u_OperProp = value;

                    // The null check skips the call when nobody subscribed; with RaiseEvents false
                    // the value still changes, silently.
                    if (RemarksChangedHandler != null && RaiseEvents)
                        RemarksChangedHandler(this, EventArgs.Empty);
                }
            }

        }

        public event EventHandler U_OperIoPropChanged
        {
            add { WordNameChangedHandler += value; }
            remove { WordNameChangedHandler -= value; }
        }

        public string U_OperIoProp
        {
            get => _u_OperIoProp;
            set
            {
                if (_u_OperIoProp != value)
                {
                    _u_OperIoProp = value;

                    if (WordNameChangedHandler != null && RaiseEvents)
                        WordNameChangedHandler(this, EventArgs.Empty);
                }
            }

        }
    }
}
