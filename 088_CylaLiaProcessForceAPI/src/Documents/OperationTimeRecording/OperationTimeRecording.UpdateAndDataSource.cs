/*
 * Exposes update date, update time and data source as change-notifying properties on the operation
 * time recording. Each setter stores a new value only when it differs from the current one, then
 * invokes that property's change event. The event fires only when it has subscribers and
 * RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// Hold each event's subscribers; the add and remove accessors below combine into these,
        /// and the setters invoke them directly.
        /// </summary>
        private EventHandler dataSourceChangedHandler;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        public event EventHandler UpdateDateChanged
        {
            add { updateDateChangedHandler += value; }
            remove { updateDateChangedHandler -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                // Assigning an equal value stores nothing and raises nothing, so setting the same
                // date twice notifies only once.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // With RaiseEvents false the value still changes silently.
                    if (updateDateChangedHandler != null && RaiseEvents)
                    {
                        updateDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add { updateTimeChangedHandler += value; }
            remove { updateTimeChangedHandler -= value; }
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
                    if (updateTimeChangedHandler != null && RaiseEvents)
                    {
                        updateTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String equality compares contents, so an equal string raises nothing, but
                // switching between null and an empty string counts as a change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                    {
                        dataSourceChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
