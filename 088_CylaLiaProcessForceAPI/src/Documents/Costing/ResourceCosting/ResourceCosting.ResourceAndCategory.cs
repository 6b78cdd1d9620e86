/*
 * Exposes three text fields of a resource costing record, each paired with a change event. Every
 * setter stores a new value only when it differs from the current one. It then notifies that
 * field's subscribers, but only when at least one handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {
        /// <summary>
        /// Subscriptions are forwarded to a private delegate field, which the U_PFDBVersion setter
        /// invokes.
        /// </summary>
        public event EventHandler U_PFDBVersionChanged
        {
            add { this.agha += value; }
            remove { this.agha -= value; }
        }

        public string U_PFDBVersion
        {
            get => this._u_PFDBVersion;
            set
            {
                // String inequality compares contents, so assigning equal text, or null over null,
                // neither stores the value nor raises the event.
                if (this._u_PFDBVersion != value)
                {
                    this._u_PFDBVersion = value;
                    // The value is stored before handlers run, so a handler reading the property
                    // sees the new value. With RaiseEvents false, the field still changes, just
                    // silently.
                    if (this.agha != null && this.RaiseEvents)
                        this.agha.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_RscCodeChanged
        {
            add { this.emailedHandler += value; }
            remove { this.emailedHandler -= value; }
        }

        public string U_RscCode
        {
            get => this._u_RscCode;
            set
            {
                if (this._u_RscCode != value)
                {
                    this._u_RscCode = value;
                    if (this.emailedHandler != null && this.RaiseEvents)
                        this.emailedHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_CostCategoryCodeChanged
        {
            add { this.aghc += value; }
            remove { this.aghc -= value; }
        }

        public string U_CostCategoryCode
        {
            get => this._u_CostCategoryCode;
            set
            {
                if (this._u_CostCategoryCode != value)
                {
                    this._u_CostCategoryCode = value;
                    // This follows the same rule as the other two setters.
                    if (this.aghc != null && this.RaiseEvents)
                        this.aghc.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
