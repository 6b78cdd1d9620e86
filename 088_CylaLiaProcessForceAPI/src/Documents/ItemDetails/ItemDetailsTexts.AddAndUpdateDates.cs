/*
 * Reads and writes an item-detail child row's U_AddDate and U_UpdateDate values through the shared
 * FieldDictionary, keyed by field name. Callers can subscribe to change events for both dates and
 * for U_ProdOrders, and each event keeps its handlers in its own private delegate field.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using CylaLia.Core;
    using CylaLia.ProcessForce.API.Core;

    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts, IUDOChildBean, IEnumerable<IItemDetailsTexts>, IEnumerable
    {
        public event EventHandler U_AddDateChanged
        {
            // Handlers are combined into addDateChangedHandler; removing a handler that was never
            // added leaves the delegate unchanged.
            add { addDateChangedHandler += value; }
            remove { addDateChangedHandler -= value; }
        }

        public DateTime U_AddDate
        {
            // The string key selects the entry in FieldDictionary, and its stored Value is
            // returned as the DateTime.
            get { return FieldDictionary["U_AddDate"].Value; }
            set { FieldDictionary["U_AddDate"].Value = value; }
        }

        public event EventHandler U_UpdateDateChanged
        {
            add { handlerSlot9 += value; }
            remove { handlerSlot9 -= value; }
        }

        public DateTime U_UpdateDate
        {
            get { return FieldDictionary["U_UpdateDate"].Value; }
            set { FieldDictionary["U_UpdateDate"].Value = value; }
        }

        public event EventHandler U_ProdOrdersChanged
        {
            // Handlers for U_ProdOrders changes are kept in affl, separate from the two date
            // handler fields.
            add { affl += value; }
            remove { affl -= value; }
        }
    }
}
