/*
 * Holds three string user fields of the wordbook document, each with its own change event. Each
 * event's add and remove accessors act on a private delegate field, and the matching property's
 * setter invokes that same field. Subscribing to one event therefore fires only for its own
 * property.
 */
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    internal partial class Wordbook : UDOBean, IWordbook
    {
        /// <summary>
        /// Field names differ from the event names, so pair them by the accessors: U_RscPropChanged
        /// stores its handlers here.
        /// </summary>
        private EventHandler OperIoPropChangedHandler;
        private EventHandler OperPropChangedHandler;
        private EventHandler RscPropChangedHandler;
        /// <summary>
        /// Handlers go into RscPropChangedHandler, which only the U_ItemProp setter raises.
        /// </summary>
        public event EventHandler U_ItemPropChanged
        {
            add
            {
                RscPropChangedHandler += value;
            }
            remove
            {
                RscPropChangedHandler -= value;
            }
        }
        public string U_ItemProp
        {
            get
            {
                return _u_ItemProp;
            }
            set
            {
                // Strings compare by value, so assigning an equal string, or null over null,
                // neither stores nor raises anything.
                if (_u_ItemProp != value)
                {
                    _u_ItemProp = value;
                    // Skips the call when no handler is attached; with RaiseEvents false the value
                    // still changes, silently.
                    if (RscPropChangedHandler != null && RaiseEvents)
                        RscPropChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_TestPropChanged
        {
            add
            {
                OperPropChangedHandler += value;
            }
            remove
            {
                OperPropChangedHandler -= value;
            }
        }
        public string U_TestProp
        {
            get
            {
                return _u_TestProp;
            }
            set
            {
                if (_u_TestProp != value)
                {
                    _u_TestProp = value;
                    if (OperPropChangedHandler != null && RaiseEvents)
                        OperPropChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Raised by the U_RscProp setter through OperIoPropChangedHandler.
        /// </summary>
        public event EventHandler U_RscPropChanged
        {
            add
            {
                OperIoPropChangedHandler += value;
            }
            remove
            {
                OperIoPropChangedHandler -= value;
            }
        }
        public string U_RscProp
        {
            get
            {
                return _u_RscProp;
            }
            set
            {
                if (_u_RscProp != value)
                {
                    _u_RscProp = value;
                    if (OperIoPropChangedHandler != null && RaiseEvents)
                        OperIoPropChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
