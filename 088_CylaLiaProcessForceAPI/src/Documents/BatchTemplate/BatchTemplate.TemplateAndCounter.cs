/*
 * Holds a batch template's template text, date format and counter as properties that raise their
 * own change event when a different value is assigned. Each event keeps subscribers in a delegate
 * field that its setter invokes, and handlers run only while RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    using CylaLia.Core.DI.Attributes;

    partial class BatchTemplate : UDOBean, IBatchTemplate
    {
        /// <summary>
        /// Subscribers are kept in warehouseChangedHandlers, the delegate the U_Template setter
        /// invokes.
        /// </summary>
        public event EventHandler U_TemplateChanged
        {
            add
            {
                warehouseChangedHandlers += value;
            }
            remove
            {
                warehouseChangedHandlers -= value;
            }
        }
        public string U_Template
        {
            get
            {
                return _u_Template;
            }
            set
            {
                // Strings compare by value, so assigning an equal string, or null over null,
                // raises nothing.
                if (_u_Template != value)
                {
                    _u_Template = value;
                    // The value is stored even when RaiseEvents is false; only notification is
                    // skipped.
                    if (warehouseChangedHandlers != null && RaiseEvents) warehouseChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_DateFormatChanged
        {
            add
            {
                routeChangedHandlers += value;
            }
            remove
            {
                routeChangedHandlers -= value;
            }
        }
        public string U_DateFormat
        {
            get
            {
                return _u_DateFormat;
            }
            set
            {
                if (_u_DateFormat != value)
                {
                    _u_DateFormat = value;
                    if (routeChangedHandlers != null && RaiseEvents) routeChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_CounterChanged
        {
            add
            {
                ownerChangedHandlers += value;
            }
            remove
            {
                ownerChangedHandlers -= value;
            }
        }
        public int U_Counter
        {
            get
            {
                return _u_Counter;
            }
            set
            {
                // For example, setting 5 when the counter is already 5 changes nothing and fires
                // no event.
                if (_u_Counter != value)
                {
                    _u_Counter = value;
                    if (ownerChangedHandlers != null && RaiseEvents) ownerChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
