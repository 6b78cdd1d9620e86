/*
 * Stores a cost category's update time, data source and U_PFVersion, each with its own change
 * event. Setters assign only differing values, then invoke that property's handler when one is
 * attached and RaiseEvents is true; the events' add and remove just combine delegates on those
 * handler fields.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    internal partial class CostCategory : UDOBean, ICostCategory
    {
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // Equal values are ignored entirely, so re-setting the same time raises no event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // With RaiseEvents false the value still changes, silently.
                    if (updateTimeChangedHandler != null && RaiseEvents)
                        updateTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdateTimeChanged
        {
            add { updateTimeChangedHandler += value; }
            remove { updateTimeChangedHandler -= value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String != compares contents, so an equal string from another instance counts as
                // no change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                        dataSourceChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }

        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (uPFVersionChangedHandler != null && RaiseEvents)
                        uPFVersionChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Handlers receive this and EventArgs.Empty, so they read U_PFVersion to get the new
        /// value.
        /// </summary>
        public event EventHandler U_PFVersionChanged
        {
            add { uPFVersionChangedHandler += value; }
            remove { uPFVersionChangedHandler -= value; }
        }

    }
}
