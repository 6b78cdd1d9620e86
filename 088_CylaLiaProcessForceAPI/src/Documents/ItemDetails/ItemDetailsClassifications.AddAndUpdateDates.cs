/*
 * Exposes the classification row's add and update dates as DateTime properties stored in
 * FieldDictionary, with change events whose subscriptions go to backing delegate fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications : ChildBeans, IItemDetailsClassifications, IUDOChildBean, IEnumerable<IItemDetailsClassifications>, IEnumerable
    {
        /// <summary>
        /// Subscriptions are combined into addDateChangedHandler, so raising happens wherever that
        /// field is invoked.
        /// </summary>
        public event EventHandler U_AddDateChanged { add { addDateChangedHandler += value; } remove { addDateChangedHandler -= value; } }
        /// <summary>
        /// Reading unboxes the stored value, so a null entry throws instead of returning a default
        /// date.
        /// </summary>
        public System.DateTime U_AddDate { get { return (System.DateTime)FieldDictionary["U_AddDate"].Value; } set { FieldDictionary["U_AddDate"].Value = value; } }
        public event EventHandler U_UpdateDateChanged { add { afec += value; } remove { afec -= value; } }
        public System.DateTime U_UpdateDate { get { return (System.DateTime)FieldDictionary["U_UpdateDate"].Value; } set { FieldDictionary["U_UpdateDate"].Value = value; } }
    	/// <summary>
    	/// Only the event is declared here; subscribers accumulate in afed.
    	/// </summary>
    	public event EventHandler U_ProdOrdersChanged { add { afed += value; } remove { afed -= value; } }
    }
}
