/*
 * Exposes an expiry template text and a yes/no ignore-yield flag as properties backed by
 * FieldDictionary entries, with change events whose subscriptions are held in numbered handler
 * fields.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
	internal partial class ItemDetails : UDOBean, IItemDetails
	{
		#region Events

		public event EventHandler U_ExpTmplChanged
		{
			add => eventHandlerSlot37 += value;
			remove => eventHandlerSlot37 -= value;
		}

		public event EventHandler U_IgnoreYieldChanged
		{
			add => eventHandlerSlot38 += value;
			remove => eventHandlerSlot38 -= value;
		}

		#endregion

		#region Properties

		[DefaultValue("")]
		public string U_ExpTmpl
		{
			get => FieldDictionary["U_ExpTmpl"].Value;
			set => FieldDictionary["U_ExpTmpl"].Value = value;
		}

		/// <summary>
		/// DefaultValue informs designers and serializers only; the stored value comes from
		/// FieldDictionary["U_IgnoreYield"].
		/// </summary>
		[DefaultValue(YesNoType.No)]
		public YesNoType U_IgnoreYield
		{
			get => FieldDictionary["U_IgnoreYield"].Value;
			set => FieldDictionary["U_IgnoreYield"].Value = value;
		}

		#endregion
	}
}
