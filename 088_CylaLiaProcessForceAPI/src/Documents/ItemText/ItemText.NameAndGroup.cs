/*
 * Holds three string values, each with its own change event whose handlers sit in a slot field
 * joined and detached by the accessors below. A setter stores the value and notifies only when it
 * differs from the stored one and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    partial class ItemText : UDOBean, IItemText
    {
		#region Events
		/// <summary>
		/// Adding one handler twice makes it run twice per change, and each remove takes off one of
		/// those subscriptions.
		/// </summary>
		public event EventHandler U_TxtNameChanged
		{
			add
			{
				EventHandlerSlot13 = (EventHandler)Delegate.Combine(EventHandlerSlot13, value);
			}
			remove
			{
				EventHandlerSlot13 = (EventHandler)Delegate.Remove(EventHandlerSlot13, value);
			}
		}
		public event EventHandler U_ProdOrdersChanged
		{
			add
			{
				EventHandlerSlot14 = (EventHandler)Delegate.Combine(EventHandlerSlot14, value);
			}
			remove
			{
				EventHandlerSlot14 = (EventHandler)Delegate.Remove(EventHandlerSlot14, value);
			}
		}
		public event EventHandler U_GrpCodeChanged
		{
			add
			{
				EventHandlerSlot15 = (EventHandler)Delegate.Combine(EventHandlerSlot15, value);
			}
			remove
			{
				EventHandlerSlot15 = (EventHandler)Delegate.Remove(EventHandlerSlot15, value);
			}
		}
		#endregion Events
		#region Properties
		public string U_TxtName
		{
			get
			{
				return this._u_TxtName;
			}
			set
			{
				if (this._u_TxtName != value)
				{
					// The field is written first, so handlers read the new value; string !=
					// compares contents, so "A" to "A" or null to null raises nothing.
					this._u_TxtName = value; if (EventHandlerSlot13 != null && RaiseEvents)
						EventHandlerSlot13(this, System.EventArgs.Empty);
				}
			}
		}
		public string U_ProdOrders
		{
			get
			{
				return this._u_ProdOrders;
			}
			set
			{
				if (this._u_ProdOrders != value)
				{
					this._u_ProdOrders = value; if (EventHandlerSlot14 != null && RaiseEvents)
						EventHandlerSlot14(this, System.EventArgs.Empty);
				}
			}
		}
		public string U_GrpCode
		{
			get
			{
				return this._u_GrpCode;
			}
			set
			{
				if (this._u_GrpCode != value)
				{
					// A change made while RaiseEvents is false is stored without raising this
					// event.
					this._u_GrpCode = value; if (EventHandlerSlot15 != null && RaiseEvents)
						EventHandlerSlot15(this, System.EventArgs.Empty);
				}
			}
		}
		#endregion Properties
	}
}
