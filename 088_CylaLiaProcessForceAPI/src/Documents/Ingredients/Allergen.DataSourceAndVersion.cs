/*
 * Three change-notifying Allergen properties. Each setter stores a new value only when it differs
 * from the current one, then raises its matching event if a handler is attached and RaiseEvents is
 * true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class Allergen : UDOBean, IAllergen, IDisposable
    {
        /// <summary>
        /// Backing delegate for UpdateTimeChanged; the custom add and remove accessors combine
        /// handlers into it.
        /// </summary>
        private EventHandler unusedHandler10;

      
        public event EventHandler UpdateTimeChanged
        {
            add { unusedHandler10 += value; }
            remove { unusedHandler10 -= value; }
        }
        [CylaLia.Core.DI.Attributes.TimeType]

        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises nothing.
                if (this._updateTime != value)
                {
                    this._updateTime = value;

                    // With RaiseEvents false the value still updates, but subscribers are not
                    // notified.
                    if (unusedHandler10 != null && this.RaiseEvents)
                        unusedHandler10(this, new EventArgs());


                }
            }
        }
        public event EventHandler DataSourceChanged
        {
            add { dataSourceHandlers += value; }
            remove { dataSourceHandlers -= value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String != compares contents, so assigning an equal string does nothing, while
                // null to empty string counts as a change.
                if (this._dataSource != value)
                {
                    this._dataSource = value;

                    if (dataSourceHandlers != null && this.RaiseEvents)
                        dataSourceHandlers(this, new EventArgs());


                }
            }
        }
       
        public event EventHandler U_PFVersionChanged
        {
            add { uPFVersionHandlers += value; }
            remove { uPFVersionHandlers -= value; }
        }

        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            set
            {
                if (this._u_PFVersion != value)
                {
                    this._u_PFVersion = value;

                    // The null check skips invocation when no handler is subscribed.
                    if (uPFVersionHandlers != null && this.RaiseEvents)
                        uPFVersionHandlers(this, new EventArgs());


                }
            }
        }
    }
}
