/*
 * Holds three string values on an item property (ship document, pick lists, MSDS), each with its
 * own change event. Each setter stores a new value only when it differs from the current one. It
 * then notifies that property's subscribers, but only if a handler is attached and RaiseEvents is
 * true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core;
namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    partial class ItemProperty : ProcessForce.API.Core.UDOBean,IItemProperty
    {
        /// <summary>
        /// Subscriptions go to a private delegate so the setter can test it for null before
        /// invoking it.
        /// </summary>
        public event EventHandler U_ShipDocChanged
        {
            add { shipDocChangedHandler += value; }
            remove { shipDocChangedHandler -= value; }
        }
        public string U_ShipDoc
        {
            get { return _u_ShipDoc; }
            // String equality compares content, so assigning "A" over "A" raises nothing. When
            // RaiseEvents is false, the value still changes but no one is notified.
            set { if (_u_ShipDoc != value) { _u_ShipDoc = value; if (shipDocChangedHandler != null && RaiseEvents) shipDocChangedHandler(this, EventArgs.Empty); } }
        }
        public event EventHandler U_PickListsChanged
        {
            add { pickListsChangedHandler += value; }
            remove { pickListsChangedHandler -= value; }
        }
        public string U_PickLists
        {
            get { return _u_PickLists; }
            set { if (_u_PickLists != value) { _u_PickLists = value; if (pickListsChangedHandler != null && RaiseEvents) pickListsChangedHandler(this, EventArgs.Empty); } }
        }
        public event EventHandler U_MSDSChanged
        {
            add { msdsChangedHandler += value; }
            remove { msdsChangedHandler -= value; }
        }
        public string U_MSDS
        {
            get { return _u_MSDS; }
            // Null replacing null counts as unchanged and fires nothing.
            set { if (_u_MSDS != value) { _u_MSDS = value; if (msdsChangedHandler != null && RaiseEvents) msdsChangedHandler(this, EventArgs.Empty); } }
        }
    }
}
