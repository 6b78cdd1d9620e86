/*
 * Declares an obsolete, IUDOBean-based interface whose three events report changes to an item
 * property record's purchase-order, returns and other string values.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    [Obsolete(Core.ObsoleteMessage.ObsoleteMessage.UDTUDOIsNotSupported)]
    public partial interface IItemProperty : IUDOBean
    {
        event EventHandler U_PurOrdersChanged;

        event EventHandler U_ReturnsChanged;

        event EventHandler U_OtherChanged;
    }
}
