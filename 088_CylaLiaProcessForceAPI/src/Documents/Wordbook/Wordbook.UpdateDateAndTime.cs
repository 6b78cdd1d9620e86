/*
 * Exposes update date, update time and data source as properties that raise their own changed
 * event only when a set changes the stored value and RaiseEvents is true; each event keeps
 * subscribers in a private delegate field via explicit add and remove accessors.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    internal partial class Wordbook : UDOBean, IWordbook
    {
        private EventHandler dataSourceHandlers;
        private EventHandler updateDateHandlers;
        private EventHandler updateTimeHandlers;
        public event EventHandler UpdateDateChanged { add { updateDateHandlers += value; } remove { updateDateHandlers -= value; } }
        /// <summary>
        /// Assigning an equal date raises nothing; with RaiseEvents false a new value is still
        /// stored, just without notifying.
        /// </summary>
        public DateTime UpdateDate { get => _updateDate; set { if (_updateDate != value) { _updateDate = value; if (updateDateHandlers != null && RaiseEvents) { updateDateHandlers(this, EventArgs.Empty); } } } }
        public event EventHandler UpdateTimeChanged { add { updateTimeHandlers += value; } remove { updateTimeHandlers -= value; } }
        [TimeType()]        public DateTime UpdateTime { get => _updateTime; set { if (_updateTime != value) { _updateTime = value; if (updateTimeHandlers != null && RaiseEvents) { updateTimeHandlers(this, EventArgs.Empty); } } } }
        public event EventHandler DataSourceChanged { add { dataSourceHandlers += value; } remove { dataSourceHandlers -= value; } }
        /// <summary>
        /// String comparison is by value, so assigning an equal string, or null over null, raises
        /// no event.
        /// </summary>
        public string DataSource { get => _dataSource; set { if (_dataSource != value) { _dataSource = value; if (dataSourceHandlers != null && RaiseEvents) { dataSourceHandlers(this, EventArgs.Empty); } } } }
    }
}
