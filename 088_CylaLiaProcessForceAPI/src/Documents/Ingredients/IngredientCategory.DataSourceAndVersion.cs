/*
 * Keeps three ingredient category properties, each with a backing field and a change event that
 * fires only when an assignment alters the stored value and RaiseEvents is set. The custom event
 * accessors combine handlers into private delegate fields, which the setters invoke directly.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientCategory : UDOBean, IIngredientCategory
    {
        /// <summary>
        /// Null until a handler is added, and null again after the last one is removed, which is
        /// why the setters check for null before invoking.
        /// </summary>
        private EventHandler dataSourceChangedHandler;
        private EventHandler uPFVersionChangedHandler;
        private EventHandler updateTimeChangedHandler;
        public event EventHandler UpdateTimeChanged
        {
            add { this.updateTimeChangedHandler += value; }
            remove { this.updateTimeChangedHandler -= value; }
        }
        [TimeType]
        public DateTime UpdateTime
        {
            get { return this._updateTime; }
            set
            {
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    // With RaiseEvents off, the value still changes but no event is sent, and
                    // nothing replays it when the flag is turned back on.
                    if (this.updateTimeChangedHandler != null && this.RaiseEvents)
                        this.updateTimeChangedHandler(this, EventArgs.Empty);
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
            get { return this._dataSource; }
            set
            {
                // Strings are compared by value, so assigning an equal string does nothing, while
                // a change from null to "" counts as a change and raises the event.
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    if (this.dataSourceChangedHandler != null && this.RaiseEvents)
                        this.dataSourceChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_PFVersionChanged
        {
            add { this.uPFVersionChangedHandler += value; }
            remove { this.uPFVersionChangedHandler -= value; }
        }
        public string U_PFVersion
        {
            get { return this._u_PFVersion; }
            set
            {
                if (this._u_PFVersion != value)
                {
                    this._u_PFVersion = value;
                    if (this.uPFVersionChangedHandler != null && this.RaiseEvents)
                        this.uPFVersionChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
