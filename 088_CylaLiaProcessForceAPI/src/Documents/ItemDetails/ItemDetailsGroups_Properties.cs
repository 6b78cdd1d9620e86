/*
 * Exposes user fields as string properties backed by FieldDictionary entries keyed by field name,
 * plus change events that store handlers in delegate fields.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups
    {
        public event EventHandler U_MSDSChanged { add { eventHandlerSlot13 += value; } remove { eventHandlerSlot13 -= value; } }
        /// <summary>
        /// DefaultValue only marks "" as the default for component-model tooling; it sets nothing.
        /// </summary>
        [DefaultValue("")]
        public string U_MSDS { get { return FieldDictionary["U_MSDS"].Value; } set { FieldDictionary["U_MSDS"].Value = value; } }
        public event EventHandler U_PurOrdersChanged { add { afar += value; } remove { afar -= value; } }
        [DefaultValue("")]
        public string U_PurOrders { get { return FieldDictionary["U_PurOrders"].Value; } set { FieldDictionary["U_PurOrders"].Value = value; } }
        /// <summary>
        /// Handlers combine into afas, so removal needs an equal delegate.
        /// </summary>
        public event EventHandler U_ReturnsChanged { add { afas += value; } remove { afas -= value; } }
    }
}
