/*
 * Holds three properties of the item phrase bean, each with a backing field and a custom event
 * whose accessors combine or remove handlers in a delegate field. A setter stores a value only
 * when it differs from the current one. It then invokes that delegate only if there are
 * subscribers and RaiseEvents is true.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    partial class ItemPhrase : UDOBean, IItemPhrase
    {
        #region UpdateTime Event
        /// <summary>
        /// Subscribers are kept in itemChangedHandler, the delegate that the UpdateTime setter
        /// invokes.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add
            {
                itemChangedHandler = (EventHandler)EventHandler.Combine(itemChangedHandler, value);
            }
            remove
            {
                itemChangedHandler = (EventHandler)EventHandler.Remove(itemChangedHandler, value);
            }
        }
        [TimeType()]
        public DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                // DateTime equality compares ticks only, so a value differing just in Kind counts
                // as equal and raises nothing.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The value is stored before this check, so with RaiseEvents false the change
                    // persists without notifying anyone.
                    if (itemChangedHandler != null && RaiseEvents)
                        itemChangedHandler(this, new EventArgs());
                }
            }
        }
        #endregion
        #region DataSource Event
        /// <summary>
        /// Handlers go into statusChangedHandler, which the DataSource setter invokes.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add
            {
                statusChangedHandler = (EventHandler)EventHandler.Combine(statusChangedHandler, value);
            }
            remove
            {
                statusChangedHandler = (EventHandler)EventHandler.Remove(statusChangedHandler, value);
            }
        }
        public string DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, raises no event.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (statusChangedHandler != null && RaiseEvents)
                        statusChangedHandler(this, new EventArgs());
                }
            }
        }
        #endregion
        #region U_PhCode Event
        /// <summary>
        /// Handlers go into ownerChangedHandler, which the U_PhCode setter invokes.
        /// </summary>
        public event EventHandler U_PhCodeChanged
        {
            add
            {
                ownerChangedHandler = (EventHandler)EventHandler.Combine(ownerChangedHandler, value);
            }
            remove
            {
                ownerChangedHandler = (EventHandler)EventHandler.Remove(ownerChangedHandler, value);
            }
        }
        public string U_PhCode
        {
            get
            {
                return _u_PhCode;
            }
            set
            {
                if (_u_PhCode != value)
                {
                    _u_PhCode = value;
                    if (ownerChangedHandler != null && RaiseEvents)
                        ownerChangedHandler(this, new EventArgs());
                }
            }
        }
        #endregion
    }
}
