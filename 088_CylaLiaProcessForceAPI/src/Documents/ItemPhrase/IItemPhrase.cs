/*
 * Declares three change-notification events, one per item phrase field, on top of the IUDOBean
 * contract.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Linq.Expressions;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    public partial interface IItemPhrase:IUDOBean
    {
        event System.EventHandler U_PurOrdersChanged;
		
        event System.EventHandler U_ReturnsChanged;
		
        event System.EventHandler U_OtherChanged;
    }
}
