/*
 * Adds three change-notifying properties to the ingredient daily-value master data bean: an update
 * time, a data source and a version string. Each event's add and remove accessors route
 * subscriptions into a private delegate field, and the matching property setter invokes that same
 * field. A setter stores and notifies only when the new value differs from the current one, and
 * raises the event only if a handler is attached and RaiseEvents is true. Assigning an equal value
 * is therefore silent.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    #region Public class IngredientDailyValueMasterDataBean
    
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
    {
        #region Events
        /// <summary>
        /// <para>Occurs when UpdateTime value has changed.</para>
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            // Subscriptions combine into extraEventHandler10, the delegate the UpdateTime setter
            // invokes; removing a handler that was never added leaves the delegate unchanged.
            add
            {
                extraEventHandler10 += value;
            }
            remove
            {
                extraEventHandler10 -= value;
            }
        }
        /// <summary>
        /// <para>Occurs when DataSource value has changed.</para>
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add
            {
                dataSourceChangedHandler += value;
            }
            remove
            {
                dataSourceChangedHandler -= value;
            }
        }
        /// <summary>
        /// <para>Occurs when U_PFVersion value has changed.</para>
        /// </summary>
        public event EventHandler U_PFVersionChanged
        {
            add
            {
                extraEventHandler12 += value;
            }
            remove
            {
                extraEventHandler12 -= value;
            }
        }
        #endregion
        #region Public properties
        [TimeType()]
        public System.DateTime UpdateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                // DateTime equality compares ticks, so assigning the same instant twice stores and
                // notifies at most once.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The null check skips invocation when nobody subscribed, and RaiseEvents lets
                    // callers suppress notification while the new value is still stored.
                    if (extraEventHandler10 != null && RaiseEvents)
                        extraEventHandler10(this, EventArgs.Empty);
                }
            }
        }
        public string DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // String inequality compares contents, not references, so an equal string built
                // elsewhere counts as unchanged, while null versus any non-null string counts as a
                // change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                        dataSourceChangedHandler(this, EventArgs.Empty);
                }
            }
        }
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
                    // The field is assigned before handlers run, so a handler reading U_PFVersion
                    // already sees the new value.
                    if (extraEventHandler12 != null && RaiseEvents)
                        extraEventHandler12(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
    #endregion
}
