/*
 * Holds three change-notifying properties, UpdateTime, DataSource and U_OprCode, each backed by a
 * private field and a handler delegate. Each property's add and remove accessors build that
 * delegate, and its setter invokes it. A setter stores the value and raises its event only when
 * the value differs, at least one handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class Operation : UDOBean, IOperation, IUIOperation
    {
#region UpdateTime

        /// <summary>
        /// Handlers combine into updateTimeSubscribers; removing a handler that was never added
        /// leaves the list unchanged.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add
            {
                updateTimeSubscribers += value;
            }
            remove
            {
                updateTimeSubscribers -= value;
            }
        }
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // Assigning an equal DateTime does nothing, so setting the same time twice raises
                // the event at most once.
                if (_updateTime != value)
                {
                    this._updateTime = value;
                    // With RaiseEvents false the value is still stored, but no handler learns of
                    // it.
                    if (updateTimeSubscribers != null && RaiseEvents)
                    {
                        updateTimeSubscribers(this, EventArgs.Empty);
                    }
                }
            }
        }

#endregion
#region DataSource

        public event EventHandler DataSourceChanged
        {
            add
            {
                dataSourceSubscribers += value;
            }
            remove
            {
                dataSourceSubscribers -= value;
            }
        }
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String != compares contents, so an equal string from another source raises
                // nothing, while null to "A" counts as a change.
                if (_dataSource != value)
                {
                    this._dataSource = value;
                    if (dataSourceSubscribers != null && RaiseEvents)
                    {
                        dataSourceSubscribers(this, EventArgs.Empty);
                    }
                }
            }
        }

#endregion
#region U_OprCode 

        public event EventHandler U_OprCodeChanged
        {
            add
            {
                uOprCodeSubscribers += value;
            }
            remove
            {
                uOprCodeSubscribers -= value;
            }
        }
        public string U_OprCode
        {
            get { return _u_OprCode; }
            set
            {
                if (_u_OprCode != value)
                {
                    this._u_OprCode = value;
                    if (uOprCodeSubscribers != null && RaiseEvents)
                    {
                        uOprCodeSubscribers(this, EventArgs.Empty);
                    }
                }
            }
        }

#endregion
    }
}
