/*
 * Holds three properties of a resource property record, each with its own change event. A setter
 * stores a new value and invokes the matching handler with empty EventArgs, but only when the
 * value differs from the current one and RaiseEvents is true. Handlers are kept in private
 * delegate fields that the public events add to and remove from.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    partial class ResourceProperty : UDOBean, IResourceProperty
    {
        /// <summary>
        /// Stores the subscribers of U_RscPrpCodeChanged; each field is tied to its event only by
        /// the add and remove accessors below.
        /// </summary>
        private EventHandler createdHandler;
        /// <summary>
        /// Stores the subscribers of DataSourceChanged.
        /// </summary>
        private EventHandler creatingHandler;
        /// <summary>
        /// Stores the subscribers of UpdateTimeChanged.
        /// </summary>
        private EventHandler openedHandler;
      

         

        #region UpdateTime
        public event EventHandler UpdateTimeChanged
        {
            add { openedHandler += value; }
            remove { openedHandler -= value; }
        }
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises nothing.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    if (openedHandler != null && RaiseEvents)
                    {
                        openedHandler(this, new EventArgs());
                    }
                }
            }
        }
        #endregion



        #region DataSource
        public event EventHandler DataSourceChanged
        {
            add { creatingHandler += value; }
            remove { creatingHandler -= value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String != compares content, so going from null to empty fires the event, while
                // assigning an equal string does not.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (creatingHandler != null && RaiseEvents)
                    {
                        creatingHandler(this, new EventArgs());
                    }
                }
            }
        }
        #endregion


        #region U_RscPrpCode
        public event EventHandler U_RscPrpCodeChanged
        {
            add { createdHandler += value; }
            remove { createdHandler -= value; }
        }

        public string U_RscPrpCode
        {
            get{ return _u_RscPrpCode;}
            set
            {
                if (_u_RscPrpCode != value)
                {
                    _u_RscPrpCode = value;
                    if (createdHandler != null && RaiseEvents)
                    {
                        createdHandler(this, new EventArgs());
                    }
                }
            }
        }
        #endregion
    }
}
