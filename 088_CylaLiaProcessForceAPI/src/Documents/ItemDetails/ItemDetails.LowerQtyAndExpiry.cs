/*
 * Exposes two yes/no fields of an item-details record by reading and writing a name-keyed field
 * dictionary, and adds two events whose handlers are stored in numbered handler slots.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using CylaLia.ProcessForce.API.Core;
    using Enumerators;
    using CylaLia.Core.DI.Database;


    using CylaLia.Core.DI;

    using CylaLia.ProcessForce.API;

    partial class ItemDetails : UDOBean, IItemDetails
    {

        /// <summary>
        /// Handlers go straight into eventHandlerSlot18, and removal reverses that.
        /// </summary>
        public event EventHandler U_AcptLowerQtyChanged {
            add {
                eventHandlerSlot18 += value;
            }
            remove {
                eventHandlerSlot18 -= value;
            }
        }
        public event EventHandler U_ExpiryChanged {
            add {
                eventHandlerSlot19 += value;
            }
            remove {
                eventHandlerSlot19 -= value;
            }
        }
    

        public YesNoType U_AcptLowerQty 
            {
                // Reads and writes use the dictionary entry keyed by the exact field name string.
                get { return this.FieldDictionary["U_AcptLowerQty"].Value; }
                set { this.FieldDictionary["U_AcptLowerQty"].Value = value; }
            }
        public YesNoType U_Expiry 
            { 
                // The same key pattern applies here, with "U_Expiry".
                get { return this.FieldDictionary["U_Expiry"].Value; }
                set { this.FieldDictionary["U_Expiry"].Value = value; }
            }

    }
}
