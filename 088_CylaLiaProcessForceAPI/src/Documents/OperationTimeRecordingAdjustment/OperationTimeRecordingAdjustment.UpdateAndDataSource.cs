/*
 * Stores an operation time recording adjustment's update date, update time and data source, each
 * in a private field with its own change event. A setter raises its event only when the new value
 * differs from the stored one and RaiseEvents is true; otherwise it just stores the value.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <inheritdoc />
        public new event EventHandler UpdateDateChanged
        {
            // Subscribers are kept in a delegate field so the setter can invoke them directly.
            add { updateDateChangedHandler += value; }
            remove { updateDateChangedHandler -= value; }
        }

        /// <inheritdoc />
        public new DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                // Assigning an equal value returns early, so repeated assignment never notifies
                // subscribers.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // A null handler means nobody subscribed.
                    if (updateDateChangedHandler != null && RaiseEvents)
                    {
                        updateDateChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <inheritdoc />
        public new event EventHandler UpdateTimeChanged
        {
            add { updateTimeChangedHandler += value; }
            remove { updateTimeChangedHandler -= value; }
        }

        /// <inheritdoc />
        [TimeType]
        public new DateTime UpdateTime
        {
            get => _updateTime;
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // counts as unchanged.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (updateTimeChangedHandler != null && RaiseEvents)
                    {
                        updateTimeChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }

        /// <inheritdoc />
        public string DataSource
        {
            get => _dataSource;
            set
            {
                // String inequality compares contents, so an equal string from elsewhere raises no
                // event.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                    {
                        dataSourceChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
