/*
 * Exposes the yield and default-origin values as properties that read and write FieldDictionary
 * entries by field name. Subscriptions to their change events, and to the inherit-from-item-group
 * event, are stored in numbered handler slots.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{

    internal partial class ItemDetails : UDOBean, IItemDetails, IUDOBean, IDisposable
    {
		public event EventHandler U_YieldChanged
		{
			add
			{
				// Handlers combine into slot 39; removing a handler that was never added leaves
				// the slot unchanged.
				this.eventHandlerSlot39 += value;
			}
			remove
			{
				this.eventHandlerSlot39 -= value;
			}
		}
		public double U_Yield
		{
			get
			{
				return this.FieldDictionary["U_Yield"].Value;
			}
			set
			{
				this.FieldDictionary["U_Yield"].Value = value;
			}
		}
		public event EventHandler U_DftOriginChanged
		{
			add
			{
				this.eventHandlerSlot40 += value;
			}
			remove
			{
				this.eventHandlerSlot40 -= value;
			}
		}
		public string U_DftOrigin
		{
			get
			{
				return this.FieldDictionary["U_DftOrigin"].Value;
			}
			set
			{
				this.FieldDictionary["U_DftOrigin"].Value = value;
			}
		}
		public event EventHandler U_InheritFromItmGrpChanged
		{
			add
			{
				this.eventHandlerSlot41 += value;
			}
			remove
			{
				this.eventHandlerSlot41 -= value;
			}
		}
	}
}
