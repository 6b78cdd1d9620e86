using System;
using System.Collections.Generic;
using System.Threading;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using PostSharp;
using System.Xml.Serialization;
using TypeConverter=System.ComponentModel.TypeConverterAttribute;
using DefaultValue=System.ComponentModel.DefaultValueAttribute;


namespace CylaLia.ProcessForce.API.Documents.ItemText
{
	internal partial class ItemText: CylaLia.ProcessForce.API.Core.UDOBean, IItemText
	{
		
	
		#region Notify Properties Changed
	
		private static void CombineHandler(ref EventHandler field, EventHandler value)
		{
			EventHandler current = field;
			EventHandler previous;
			do
			{
				previous = current;
				current = Interlocked.CompareExchange(ref field, (EventHandler)Delegate.Combine(previous, value), previous);
			}
			while (current != previous);
		}
	
		public event EventHandler U_PurOrdersChanged
		{
			add { CombineHandler(ref EventHandlerSlot19, value); }
			remove { RemoveHandler(ref EventHandlerSlot19, value); }
		}
		public string U_PurOrders
		{
			get { return _u_PurOrders; }	
			set
			{
				if (_u_PurOrders!=value)
				{
					_u_PurOrders=value;
					if (EventHandlerSlot19!=null && RaiseEvents) EventHandlerSlot19(this,EventArgs.Empty);
				}
			}
		}
	
		public event EventHandler U_ReturnsChanged
		{
			add { CombineHandler(ref EventHandlerSlot20, value); }
			remove { RemoveHandler(ref EventHandlerSlot20, value); }
		}
		public string U_Returns
		{
			get { return _u_Returns; }	
			set
			{
				if (_u_Returns!=value)
				{
					_u_Returns=value;
					if (EventHandlerSlot20!=null && RaiseEvents) EventHandlerSlot20(this,EventArgs.Empty);
				}
			}
		}
	
		public event EventHandler U_RemarksChanged
		{
			add { CombineHandler(ref EventHandlerSlot21, value); }
			remove { RemoveHandler(ref EventHandlerSlot21, value); }
		}
		public string U_Remarks
		{
			get { return _u_Remarks; }	
			set
			{
				if (_u_Remarks!=value)
				{
					_u_Remarks=value;
					if (EventHandlerSlot21!=null && RaiseEvents) EventHandlerSlot21(this,EventArgs.Empty);
				}
			}
		}
	
	
		#endregion    
	}
}
