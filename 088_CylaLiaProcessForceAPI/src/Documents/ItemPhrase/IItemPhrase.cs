using CylaLia.ProcessForce.API.Core;
using System;
using System.Linq.Expressions;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    /// <summary>
    /// Three text fields, each paired with an event that fires only when its value actually
    /// changes.
    /// </summary>
    public interface IItemPhrase:IUDOBean
    {
        string U_PurOrders { get; set; }
        event System.EventHandler U_PurOrdersChanged;
		
        string U_Returns { get; set; }
        event System.EventHandler U_ReturnsChanged;
		
        string U_Other { get; set; }
        event System.EventHandler U_OtherChanged;
    }
}
