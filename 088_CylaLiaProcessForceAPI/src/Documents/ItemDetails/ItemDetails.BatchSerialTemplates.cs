/*
 * Exposes the remarks, batch template and serial template fields of an item details record as
 * string properties stored in the shared FieldDictionary, with change events for both template
 * fields held in numbered handler slots.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core;
using System;
using System.ComponentModel;
using CylaLia.Core.DI;

using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetails : UDOBean, IItemDetails
    {
        /// <summary>
        /// DefaultValue is metadata only, and the getter casts the stored value, so a non-string
        /// entry throws.
        /// </summary>
        [DefaultValue("")]
        public string U_Remarks { get => (string)FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }
        
        public event EventHandler U_BtchTmplChanged
        {
            // Subscribers are combined into the slot16 delegate field.
            add { eventHandlerSlot16 += value; }
            remove { eventHandlerSlot16 -= value; }
        }
        
        [DefaultValue("")]
        public string U_BtchTmpl { get => (string)FieldDictionary["U_BtchTmpl"].Value; set => FieldDictionary["U_BtchTmpl"].Value = value; }

        public event EventHandler U_SrlTmplChanged
        {
            // Slot17 gives the serial template event a handler list separate from the batch
            // template's.
            add { eventHandlerSlot17 += value; }
            remove { eventHandlerSlot17 -= value; }
        }

        [DefaultValue("")]
        public string U_SrlTmpl { get => (string)FieldDictionary["U_SrlTmpl"].Value; set => FieldDictionary["U_SrlTmpl"].Value = value; }
    }
}
