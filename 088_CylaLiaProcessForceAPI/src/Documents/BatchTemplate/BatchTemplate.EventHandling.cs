/*
 * Three properties of BatchTemplate each keep a value in a backing field and raise a matching
 * change event, but only when the value actually changes and RaiseEvents is true. Each event's add
 * and remove accessors combine handlers into a private delegate field. The property setter invokes
 * that delegate with EventArgs.Empty after storing the new value, so handlers read the updated
 * value. UpdateTime and DataSource hide inherited members with new, so callers holding a
 * base-typed reference reach the base members instead.
 */
namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    using System;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Database;
    using PostSharp.Patterns.Diagnostics;
    
    internal partial class BatchTemplate
    {
        [Log]
        public new event EventHandler UpdateTimeChanged
        {
            // Subscriptions go into mordNumChangedHandlers, which is the delegate the UpdateTime
            // setter invokes.
            add
            {
                this.mordNumChangedHandlers += value;
            }
            remove
            {
                this.mordNumChangedHandlers -= value;
            }
        }
        [TimeType()]
        public new DateTime UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                // DateTime inequality compares ticks only, so a value with the same ticks but a
                // different Kind counts as unchanged and raises nothing.
                if ((this._updateTime != value))
                {
                    this._updateTime = value;
                    // When RaiseEvents is false the field still updates, but subscribers are not
                    // notified of this change.
                    if (((this.mordNumChangedHandlers != null) 
                                && this.RaiseEvents))
                    {
                        this.mordNumChangedHandlers(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        [Log]
        public new event EventHandler DataSourceChanged
        {
            add
            {
                this.dataSourceChangedHandler += value;
            }
            remove
            {
                this.dataSourceChangedHandler -= value;
            }
        }
        public new string DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, leaves the field alone and fires no event.
                if ((this._dataSource != value))
                {
                    this._dataSource = value;
                    if (((this.dataSourceChangedHandler != null) 
                                && this.RaiseEvents))
                    {
                        this.dataSourceChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        [Log]
        public event EventHandler U_PFVersionChanged
        {
            add
            {
                this.uPFVersionChangedHandler += value;
            }
            remove
            {
                this.uPFVersionChangedHandler -= value;
            }
        }
        public string U_PFVersion
        {
            get
            {
                return this._u_PFVersion;
            }
            set
            {
                // Same rule as DataSource: a new string with identical text raises no
                // U_PFVersionChanged.
                if ((this._u_PFVersion != value))
                {
                    this._u_PFVersion = value;
                    if (((this.uPFVersionChangedHandler != null) 
                                && this.RaiseEvents))
                    {
                        this.uPFVersionChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
