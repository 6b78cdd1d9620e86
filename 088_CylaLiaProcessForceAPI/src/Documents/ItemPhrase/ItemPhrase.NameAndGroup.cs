/*
 * Exposes three string properties on the item phrase, each with a change event; setters store only
 * differing values and notify subscribers while RaiseEvents is on.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    partial class ItemPhrase : UDOBean, IItemPhrase
    {
        public event EventHandler U_PhNameChanged
        {
            add { typeChangedHandler += value; }
            remove { typeChangedHandler -= value; }
        }

public string U_PhName
{
    get { return _u_PhName; }
    set
    {
        // String inequality compares text, so assigning equal text, or null over null, neither
        // stores nor raises.
        if (_u_PhName != value)
        {
            _u_PhName = value;
            // The field is set before the event fires, so handlers reading U_PhName see the new
            // value.
            if (typeChangedHandler != null && RaiseEvents) typeChangedHandler(this, EventArgs.Empty);
        }
    }
}
        public event EventHandler U_GrpCodeChanged
        {
            add { parentChangedHandler += value; }
            remove { parentChangedHandler -= value; }
        }

public string U_GrpCode
{
    get { return _u_GrpCode; }
    set
    {
        if (_u_GrpCode != value)
        {
            _u_GrpCode = value;
            if (parentChangedHandler != null && RaiseEvents) parentChangedHandler(this, EventArgs.Empty);
        }
    }
}
        /// <summary>
        /// Subscribers are kept in sequenceChangedHandler, which only the U_ProdOrders setter
        /// invokes.
        /// </summary>
        public event EventHandler U_ProdOrdersChanged
        {
            add { sequenceChangedHandler += value; }
            remove { sequenceChangedHandler -= value; }
        }

public string U_ProdOrders
{
    get { return _u_ProdOrders; }
    set
    {
        if (_u_ProdOrders != value)
        {
            _u_ProdOrders = value;
            if (sequenceChangedHandler != null && RaiseEvents) sequenceChangedHandler(this, EventArgs.Empty);
        }
    }
}

    }
}
