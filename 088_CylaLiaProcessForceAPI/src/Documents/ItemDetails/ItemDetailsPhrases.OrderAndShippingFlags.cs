/*
 * Exposes three string fields of an item-details phrase row, each read and written through
 * FieldDictionary under its own field name, plus change events for two of them whose subscribers
 * are kept in this class's handler fields.
 */
#pragma warning disable SA1300 // Element should begin with upper-case letter
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
        /// <summary>
        /// DefaultValue only records "" as metadata for designers and serializers; the getter still
        /// returns whatever FieldDictionary holds.
        /// </summary>
        [DefaultValue("")]
        public string U_ProdOrders { get => FieldDictionary["U_ProdOrders"].Value; set => FieldDictionary["U_ProdOrders"].Value = value; }

        /// <summary>
        /// Subscribers are kept in shipDocChangedHandler, which the value-changed dispatcher raises
        /// when U_ShipDoc changes; unsubscribing must pass the same delegate instance to detach it.
        /// </summary>
        public event EventHandler U_ShipDocChanged
        {
            add
            {
                shipDocChangedHandler += value;
            }
            remove
            {
                shipDocChangedHandler -= value;
            }
        }

        [DefaultValue("")]
        public string U_ShipDoc { get => FieldDictionary["U_ShipDoc"].Value; set => FieldDictionary["U_ShipDoc"].Value = value; }

        /// <summary>
        /// Like U_ShipDocChanged, subscribers accumulate in pickListsChangedHandler, and removal
        /// needs the same delegate instance.
        /// </summary>
        public event EventHandler U_PickListsChanged
        {
            add
            {
                pickListsChangedHandler += value;
            }
            remove
            {
                pickListsChangedHandler -= value;
            }
        }

        /// <summary>
        /// Reads and writes go to the "U_PickLists" entry; this property itself raises no event.
        /// </summary>
        [DefaultValue("")]
        public string U_PickLists { get => FieldDictionary["U_PickLists"].Value; set => FieldDictionary["U_PickLists"].Value = value; }
    }
}
