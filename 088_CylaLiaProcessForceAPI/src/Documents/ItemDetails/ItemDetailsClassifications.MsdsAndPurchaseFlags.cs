/*
 * Exposes the item's U_MSDS and U_PurOrders yes/no fields as typed properties that read and write
 * the matching entries of the shared FieldDictionary by key. Each property has a change event
 * whose handlers are kept in a delegate field.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsClassifications
    {
        /// <summary>
        /// Adding or removing a handler only changes the afeg delegate, so a handler added twice
        /// must be removed twice.
        /// </summary>
        public event System.EventHandler U_MSDSChanged { add { afeg += value; } remove { afeg -= value; } }
        ///<summary>
        /// Field : U_MSDS; Alias : U_MSDS
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_MSDS { get { return FieldDictionary[@"U_MSDS"].Value; } set { FieldDictionary[@"U_MSDS"].Value = value; } }
        
        /// <summary>
        /// Handlers are kept in purOrdersChangedHandler. DefaultValueAttribute on the property
        /// below only records No as the default and never assigns it.
        /// </summary>
        public event System.EventHandler U_PurOrdersChanged { add { purOrdersChangedHandler += value; } remove { purOrdersChangedHandler -= value; } }
        ///<summary>
        /// Field : U_PurOrders; Alias : U_PurOrders
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute(CylaLia.ProcessForce.API.Enumerators.YesNoType.No)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_PurOrders { get { return FieldDictionary[@"U_PurOrders"].Value; } set { FieldDictionary[@"U_PurOrders"].Value = value; } }
        
 
    }
}
