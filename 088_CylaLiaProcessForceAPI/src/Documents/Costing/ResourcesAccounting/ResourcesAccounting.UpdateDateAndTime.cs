/*
 * Holds an update date, an update time and a data source, each with a change event. A setter
 * stores a new value only when it differs from the current one. It then invokes that property's
 * handler delegate if there are subscribers and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        /// <summary>
        /// These accessors wrap the updateDateChanged delegate that the UpdateDate setter invokes.
        /// </summary>
        public event EventHandler UpdateDateChanged
        {
            add { updateDateChanged += value; }
            remove { updateDateChanged -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                // Assigning the same value twice raises the event once. DateTime inequality
                // compares ticks only, so a change of Kind alone is not a change.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // When RaiseEvents is false, the field still changes but no handler is called.
                    if (updateDateChanged != null && RaiseEvents)
                        updateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add { updateTimeChanged += value; }
            remove { updateTimeChanged -= value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (updateTimeChanged != null && RaiseEvents)
                        updateTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { dataSourceChanged += value; }
            remove { dataSourceChanged -= value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // Strings compare by value, so switching between null and an empty string counts
                // as a change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChanged != null && RaiseEvents)
                        dataSourceChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
