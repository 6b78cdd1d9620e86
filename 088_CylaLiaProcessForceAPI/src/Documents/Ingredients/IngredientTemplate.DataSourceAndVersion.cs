/*
 * Holds the update time, data source and PF version of an ingredient template, each with its own
 * change event. Every setter stores a new value and notifies that property's subscribers only when
 * the value differs and RaiseEvents is on.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
        /// <summary>
        /// These delegate fields back the custom event accessors below: spareHandler10 serves
        /// UpdateTimeChanged and spareHandler12 serves U_PFVersionChanged.
        /// </summary>
        private EventHandler dataSourceChangedHandler;
        private EventHandler spareHandler10;
        private EventHandler spareHandler12;
        public event EventHandler UpdateTimeChanged
        {
            add { spareHandler10 += value; }
            remove { spareHandler10 -= value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // Assigning an equal value does nothing, so setting the same time again raises no
                // event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The null check skips the call when nobody has subscribed; with RaiseEvents
                    // off, the value still changes but no event is raised.
                    if (spareHandler10 != null && RaiseEvents)
                    {
                        spareHandler10(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }

        public String DataSource
        {
            get { return _dataSource; }
            set
            {
                // String != compares contents, so an equal string from elsewhere raises no event,
                // and null replacing null counts as no change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                    {
                        dataSourceChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_PFVersionChanged
        {
            add { spareHandler12 += value; }
            remove { spareHandler12 -= value; }
        }

        public String U_PFVersion
        {
            get { return _u_PFVersion; }
            set
            {
                if (_u_PFVersion != value)
                {
                    _u_PFVersion = value;
                    if (spareHandler12 != null && RaiseEvents)
                    {
                        spareHandler12(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
