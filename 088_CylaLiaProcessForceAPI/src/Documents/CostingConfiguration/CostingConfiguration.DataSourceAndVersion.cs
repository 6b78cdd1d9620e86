/*
 * Holds three costing configuration values, an update time, a data source and a version, each
 * paired with a change event. Each setter stores a new value only when it differs from the current
 * one. It then notifies that property's subscribers, but only while RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    using CylaLia.Core.DI.Attributes;
    using System;

    internal partial class CostingConfiguration : CylaLia.ProcessForce.API.Core.UDOBean, ICostingConfiguration
    {
        /// <summary>
        /// Subscribers are kept in the spareHandlerTen delegate field, which the UpdateTime setter
        /// invokes.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add { spareHandlerTen += value; }
            remove { spareHandlerTen -= value; }
        }
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // Assigning an equal value does nothing and raises no event, so repeated sets stay
                // silent.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The null check skips the call when nobody subscribed; with RaiseEvents false
                    // the value still changes but no handler runs.
                    if (spareHandlerTen != null && RaiseEvents)
                        spareHandlerTen(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandlers += value; }
            remove { dataSourceChangedHandlers -= value; }
        }
        public string DataSource
        {
            get { return _dataSource;}
            set
            {
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandlers != null && RaiseEvents)
                        dataSourceChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_PFVersionChanged
        {
            // Handlers go to spareHandlerTwelve, which in this code only the U_PFVersion setter
            // calls.
            add { spareHandlerTwelve += value; }
            remove { spareHandlerTwelve -= value; }
        }
        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (spareHandlerTwelve != null && RaiseEvents)
                        spareHandlerTwelve(this, EventArgs.Empty);
                }
            }
        }
    }
}
