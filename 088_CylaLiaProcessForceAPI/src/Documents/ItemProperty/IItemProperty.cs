using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    [Obsolete(Core.ObsoleteMessage.ObsoleteMessage.UDTUDOIsNotSupported)]
    public interface IItemProperty : IUDOBean
    {
        /// <summary>
        /// Each text property has a matching Changed event, raised only when a set actually changes
        /// the value.
        /// </summary>
        string U_PurOrders { get; set; }

        event EventHandler U_PurOrdersChanged;

        string U_Returns { get; set; }

        event EventHandler U_ReturnsChanged;

        string U_Other { get; set; }

        event EventHandler U_OtherChanged;
    }
}
