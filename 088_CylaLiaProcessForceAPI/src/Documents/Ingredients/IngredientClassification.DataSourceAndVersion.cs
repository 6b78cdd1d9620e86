/*
 * Holds three values of an ingredient classification, an update time, a data source and a version
 * string, each behind a setter that stores the new value and then raises that property's own
 * changed event. The event fires only when the value really differs and the inherited RaiseEvents
 * flag is true, so turning that flag off lets values be loaded without notifying subscribers.
 */
using System;
using CylaLia.Core.DI.Attributes;
using System.Xml.Serialization;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientClassification : UDOBean, IIngredientClassification
    {
        #region Events

        public event EventHandler UpdateTimeChanged;

        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind neither stores it nor raises the event.
                if (_updateTime != value)
                {
                    _updateTime = value;

                    // Without subscribers or with RaiseEvents off, the new value is still stored;
                    // only the notification is skipped.
                    if (UpdateTimeChanged != null && RaiseEvents)
                    {
                        UpdateTimeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DataSourceChanged;

        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // String inequality compares text, so equal text from another instance is ignored,
                // while changing null to an empty string counts as a change and raises the event.
                if (_dataSource != value)
                {
                    _dataSource = value;

                    if (DataSourceChanged != null && RaiseEvents)
                    {
                        DataSourceChanged(this, EventArgs.Empty);
                    }
                }
            }
        }


        public event EventHandler U_PFVersionChanged;
        public string U_PFVersion
        {
            get
            {
                return _u_PFVersion;
            }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;

                    if (U_PFVersionChanged != null && RaiseEvents)
                    {
                        U_PFVersionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
    }
}
