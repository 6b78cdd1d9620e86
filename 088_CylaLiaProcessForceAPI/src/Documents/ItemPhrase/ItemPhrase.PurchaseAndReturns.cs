/*
 * Implements three string properties on the partial ItemPhrase class, each paired with a change
 * event. Every setter stores the new value and notifies subscribers only when the value really
 * differs and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System.Linq.Expressions;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    partial class ItemPhrase : UDOBean, IItemPhrase
    {
        public event System.EventHandler U_PurOrdersChanged;
		
        public string U_PurOrders
        {
            get { return _u_PurOrders; }
            set { 
                // Strings compare by value here, so assigning an equal string, or null over null,
                // does nothing.
                if (_u_PurOrders != value)
                {
                    _u_PurOrders = value;
                    // The field is set before the event fires, so handlers read the new value;
                    // with RaiseEvents false the value still changes silently.
                    if (U_PurOrdersChanged != null && this.RaiseEvents)
                        U_PurOrdersChanged(this, EventArgs.Empty); 
                } 
            }
        }
        
        public event System.EventHandler U_ReturnsChanged;
		
        public string U_Returns
        {
            get { return _u_Returns; }
            set { 
                if (_u_Returns != value)
                {
                    _u_Returns = value;
                    if (U_ReturnsChanged != null && this.RaiseEvents)
                        U_ReturnsChanged(this, EventArgs.Empty); 
                } 
            }
        }
        
        public event System.EventHandler U_OtherChanged;
		
        public string U_Other
        {
            get { return _u_Other; }
            set { 
                if (_u_Other != value)
                {
                    _u_Other = value;
                    if (U_OtherChanged != null && this.RaiseEvents)
                        U_OtherChanged(this, EventArgs.Empty); 
                } 
            }
        }
        
    }
}
