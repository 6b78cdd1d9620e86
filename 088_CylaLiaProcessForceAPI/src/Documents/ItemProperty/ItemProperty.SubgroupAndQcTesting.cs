/*
 * Holds three user-defined fields, each exposed as a property whose setter stores a new value and,
 * only when it differs and RaiseEvents is set, invokes the delegate field that its matching event
 * adds to and removes from, passing EventArgs.Empty.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    [RequireLicence(RequiredLicenceType.Basic)]
    internal partial class ItemProperty : UDOBean, IItemProperty

    {
        /// <summary>
        /// Subscribers are stored in ShipDocChangedHandler, the delegate the U_SubGrpLineNo setter
        /// invokes.
        /// </summary>
        public event EventHandler U_SubGrpLineNoChanged
        {
            add { ShipDocChangedHandler += value; }
            remove { ShipDocChangedHandler -= value; }
        }
        public int U_SubGrpLineNo
        {
            get { return _u_SubGrpLineNo; }
            set
            {
                // Assigning the current value again changes nothing and raises no event.
                if (_u_SubGrpLineNo != value)
                {
                    _u_SubGrpLineNo = value;
                    // When RaiseEvents is false the value still changes, but no subscriber is
                    // told.
                    if (ShipDocChangedHandler != null && RaiseEvents)
                        ShipDocChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_IsQcTestingChanged
        {
            add { PickListsChangedHandler += value; }
            remove { PickListsChangedHandler -= value; }
        }
        public string U_IsQcTesting
        {
            get { return _u_IsQcTesting; }
            set
            {
                // String inequality compares contents, so null and an empty string count as
                // different values.
                if (_u_IsQcTesting != value)
                {
                    _u_IsQcTesting = value;
                    if (PickListsChangedHandler != null && RaiseEvents)
                        PickListsChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_ProdOrdersChanged
        {
            // Handlers live in MsdsChangedHandler, which the U_ProdOrders setter invokes.
            add { MsdsChangedHandler += value; }
            remove { MsdsChangedHandler -= value; }
        }
        public string U_ProdOrders
        {
            get { return _u_ProdOrders; }
            set
            {
                if (_u_ProdOrders != value)
                {
                    _u_ProdOrders = value;
                    if (MsdsChangedHandler != null && RaiseEvents)
                        MsdsChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
