/*
 * Holds an update date, an update time and a data source, each with its own change event. Each
 * setter writes its backing field only when the new value differs, then notifies handlers only if
 * RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    internal
    partial class HelpConfig
    {
        public event EventHandler UpdateDateChanged
        {
            // Handlers go into a multicast delegate field, so adding one handler twice makes it
            // run twice per change.
            add => updateDateChangedHandler += value;
            remove => updateDateChangedHandler -= value;
        }

        public DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises nothing.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // The field is written before the event is raised, so handlers already read
                    // the new value.
                    if (updateDateChangedHandler != null && RaiseEvents)
                        updateDateChangedHandler(this, new EventArgs());
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add => updateTimeChangedHandler += value;
            remove => updateTimeChangedHandler -= value;
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get => _updateTime;
            set
            {
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (updateTimeChangedHandler != null && RaiseEvents)
                        updateTimeChangedHandler(this, new EventArgs());
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add => dataSourceChangedHandler += value;
            remove => dataSourceChangedHandler -= value;
        }

        public string DataSource
        {
            get => _dataSource;
            set
            {
                // Strings compare by their text, so a different instance with the same text raises
                // no event.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                        dataSourceChangedHandler(this, new EventArgs());
                }
            }
        }
    }
}
