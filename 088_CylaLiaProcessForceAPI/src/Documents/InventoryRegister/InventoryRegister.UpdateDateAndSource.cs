/*
 * Holds the update date, update time and data source, and tells listeners when one of them
 * changes. Each setter stores the new value first and then invokes its matching event handler. It
 * does so only when the value actually differs and RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
    using System;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.ProcessForce.API.Core;

    internal partial class InventoryRegister : UDOBean, IInventoryRegister
    {
        /// <summary>
        /// The explicit accessors combine subscribers into updateDateChangedHandler, which the
        /// UpdateDate setter invokes.
        /// </summary>
        public event EventHandler UpdateDateChanged
        {
            add { this.updateDateChangedHandler += value; }
            remove { this.updateDateChangedHandler -= value; }
        }

        public DateTime UpdateDate
        {
            get => this._updateDate;
            set
            {
                // Assigning an equal value does nothing, so setting the same date again raises no
                // event.
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    // The value is stored even when RaiseEvents is false; only the notification is
                    // suppressed.
                    if (this.updateDateChangedHandler != null && this.RaiseEvents)
                    {
                        this.updateDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateTimeChanged
        {
            add { this.updateTimeChangedHandler += value; }
            remove { this.updateTimeChangedHandler -= value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get => this._updateTime;
            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    if (this.updateTimeChangedHandler != null && this.RaiseEvents)
                    {
                        this.updateTimeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { this.dataSourceChangedHandler += value; }
            remove { this.dataSourceChangedHandler -= value; }
        }

        public string DataSource
        {
            get => this._dataSource;
            set
            {
                // The string != operator compares content, so null to null raises nothing, while
                // null to "" raises DataSourceChanged.
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if (this.dataSourceChangedHandler != null && this.RaiseEvents)
                    {
                        this.dataSourceChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
