/*
 * Exposes three text fields of an item-details group row, each stored in the shared
 * FieldDictionary under its own field name, with change events for two of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups, IUDOChildBean, IEnumerable<IItemDetailsGroups>, IEnumerable
    {
        /// <summary>
        /// DefaultValue only informs designers and serializers and does not set the stored value.
        /// </summary>
        [DefaultValue("")]
        public string U_ProdOrders { get => FieldDictionary["U_ProdOrders"].Value; set => FieldDictionary["U_ProdOrders"].Value = value; }
        /// <summary>
        /// Subscriptions are combined into eventHandlerSlot11.
        /// </summary>
        public event EventHandler U_ShipDocChanged { add => eventHandlerSlot11 += value; remove => eventHandlerSlot11 -= value; }
        [DefaultValue("")]
        public string U_ShipDoc { get => FieldDictionary["U_ShipDoc"].Value; set => FieldDictionary["U_ShipDoc"].Value = value; }
        /// <summary>
        /// Handlers are kept in afap.
        /// </summary>
        public event EventHandler U_PickListsChanged { add => afap += value; remove => afap -= value; }
        [DefaultValue("")]
        public string U_PickLists { get => FieldDictionary["U_PickLists"].Value; set => FieldDictionary["U_PickLists"].Value = value; }
    }
}
