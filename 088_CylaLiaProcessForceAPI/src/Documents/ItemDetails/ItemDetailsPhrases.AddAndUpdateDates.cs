/*
 * Exposes the add and update dates as DateTime properties backed by FieldDictionary entries, plus
 * change events whose subscriptions are forwarded to handler delegates.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
		public event EventHandler U_AddDateChanged
		{
			// Handlers combine into this delegate; removing one that was never added leaves it
			// unchanged.
			add => addDateChangedHandler += value;
			remove => addDateChangedHandler -= value;
		}
		public DateTime U_AddDate
		{
			// The cast unboxes the stored value, so a null or non-DateTime entry throws rather
			// than yielding a default.
			get => (DateTime)FieldDictionary["U_AddDate"].Value;
			set => FieldDictionary["U_AddDate"].Value = value;
		}
		public event EventHandler U_UpdateDateChanged
		{
			add => updateDateChangedHandler += value;
			remove => updateDateChangedHandler -= value;
		}
		public DateTime U_UpdateDate
		{
			get => (DateTime)FieldDictionary["U_UpdateDate"].Value;
			set => FieldDictionary["U_UpdateDate"].Value = value;
		}
		public event EventHandler U_ProdOrdersChanged
		{
			add => prodOrdersChangedHandler += value;
			remove => prodOrdersChangedHandler -= value;
		}
    }
}
