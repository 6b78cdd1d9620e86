/*
 * Holds three yes/no flags, U_ProdOrders, U_ShipDoc and U_PickLists, each a property with its own
 * change event. Every setter stores a value only when it differs from the current one. It then
 * invokes the matching handler if one is attached and RaiseEvents is true. Assigning the same
 * value, or assigning while RaiseEvents is false, notifies no one.
 */
#region

using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

#endregion

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    internal partial class ItemClassification : UDOBean, IItemClassification
    {
        /// <summary>
        /// Handlers go into spareEventHandler16, the field the U_ProdOrders setter invokes, so the
        /// two must stay paired.
        /// </summary>
        public event EventHandler U_ProdOrdersChanged
        {
            add => spareEventHandler16 += value;
            remove => spareEventHandler16 -= value;
        }

        /// <summary>
        /// Pairs enum value 1 with "Y" and 2 with "N".
        /// </summary>
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_ProdOrders
        {
            get => _u_ProdOrders;

            set
            {
                // Setting Y when the flag is already Y skips both the store and the event.
                if (_u_ProdOrders != value)
                {
                    _u_ProdOrders = value;
                    // With RaiseEvents false the value still changes, but silently.
                    if (spareEventHandler16 != null && RaiseEvents)
                    {
                        spareEventHandler16.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Paired with the U_ShipDoc setter through spareEventHandler17.
        /// </summary>
        public event EventHandler U_ShipDocChanged
        {
            add => spareEventHandler17 += value;
            remove => spareEventHandler17 -= value;
        }

        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_ShipDoc
        {
            get => _u_ShipDoc;

            set
            {
                if (_u_ShipDoc != value)
                {
                    _u_ShipDoc = value;
                    if (spareEventHandler17 != null && RaiseEvents)
                    {
                        spareEventHandler17.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Paired with the U_PickLists setter through spareEventHandler18.
        /// </summary>
        public event EventHandler U_PickListsChanged
        {
            add => spareEventHandler18 += value;
            remove => spareEventHandler18 -= value;
        }

        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_PickLists
        {
            get => _u_PickLists;

            set
            {
                if (_u_PickLists != value)
                {
                    _u_PickLists = value;
                    if (spareEventHandler18 != null && RaiseEvents)
                    {
                        spareEventHandler18.Invoke(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
