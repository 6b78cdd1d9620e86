/*
 * Gives the resource costing object three change-notifying properties: DocEntry, Canceled and
 * Object. Each setter stores a new value only when it differs from the current one. It then
 * invokes that property's handler field if there is a subscriber and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    using System;

    internal partial class ResourceCosting: UDOBean, IResourceCosting
    {
        /// <summary>
        /// Subscribers are kept in the aggo delegate field, which the DocEntry setter invokes.
        /// </summary>
        public  event EventHandler DocEntryChanged
        {
            add { this.aggo += value; }
            remove { this.aggo -= value; }
        }
        public int DocEntry
        {
            get { return this._docEntry; }
            set
            {
                // Setting the same value again, such as 5 over 5, changes nothing and raises no
                // event.
                if (this._docEntry != value)
                {
                    this._docEntry = value;
                    // When RaiseEvents is false, the value still changes but no subscriber is
                    // told.
                    if (this.aggo != null && RaiseEvents)
                    {
                        aggo(this, EventArgs.Empty);
                    }
                }
            }
        }
        public  event EventHandler CanceledChanged
        {
            add { this.canceledChangedHandler += value; }
            remove { this.canceledChangedHandler -= value; }
        }
        public string Canceled
        {
            get { return this._canceled; }
            set
            {
                // Strings compare by content here, so assigning an equal string raises no event.
                if (this._canceled != value)
                {
                    this._canceled = value;
                    if (this.canceledChangedHandler != null && RaiseEvents)
                    {
                        canceledChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        public  event EventHandler ObjectChanged
        {
            // ObjectChanged subscribers are kept in deletedHandler, which the Object setter
            // invokes.
            add { this.deletedHandler += value; }
            remove { this.deletedHandler -= value; }
        }
        public string Object
        {
            get { return this._object; }
            set
            {
                if (this._object != value)
                {
                    this._object = value;
                    if (this.deletedHandler != null && RaiseEvents)
                    {
                        deletedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
