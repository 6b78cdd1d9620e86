/*
 * Exposes three text fields of an item-details record as string properties that read and write
 * entries of the shared FieldDictionary by key, plus two events whose subscriptions are kept in
 * the delegate fields affm and handlerSlot12.
 */
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using CylaLia.ProcessForce.API.Core;

    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts
    {

        [DefaultValue("")]
        public string U_ProdOrders
        {
            get
            {
                // The key string must match the entry name in FieldDictionary exactly.
                return this.FieldDictionary["U_ProdOrders"].Value;
            }
            set
            {
                this.FieldDictionary["U_ProdOrders"].Value = value;
            }

        }

        public event EventHandler U_ShipDocChanged
        {
            add
            {
                // Handlers are combined into the affm delegate, so adding one handler twice
                // registers it twice, and each removal drops one occurrence.
                this.affm += value;
            }
            remove
            {
                this.affm -= value;
            }
        }

        [DefaultValue("")]
        public string U_ShipDoc
        {
            get
            {
                return this.FieldDictionary["U_ShipDoc"].Value;
            }
            set
            {
                // The setter writes into the shared dictionary entry, so later reads through
                // FieldDictionary see the new value.
                this.FieldDictionary["U_ShipDoc"].Value = value;
            }

        }

        public event EventHandler U_PickListsChanged
        {
            add
            {
                // Same pattern as U_ShipDocChanged, but stored in handlerSlot12.
                this.handlerSlot12 += value;
            }
            remove
            {
                this.handlerSlot12 -= value;
            }
        }

        [DefaultValue("")]
        public string U_PickLists
        {
            get
            {
                return this.FieldDictionary["U_PickLists"].Value;
            }
            set
            {
                this.FieldDictionary["U_PickLists"].Value = value;
            }

        }
    }
}
