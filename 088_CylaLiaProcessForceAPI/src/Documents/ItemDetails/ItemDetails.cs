/*
 * Exposes an item-details record as typed properties over the inherited FieldDictionary: getters
 * cast each stored Value and setters write it back under the same key. The events put subscribers
 * into numbered handler fields.
 */
using System;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public string Code
        {
            // A null Value comes back as null, but a non-string Value makes the cast throw.
            get { return (string) FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return (string) FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        /// <summary>
        /// DefaultValue only describes a default to designers and serializers; it does not set the
        /// field.
        /// </summary>
        [DefaultValue(0)]
        public int DocEntry
        {
            // Unboxing throws if the stored Value is null or another numeric type, such as long.
            get { return (int) FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        [DefaultValue("")]
        public string Canceled
        {
            get { return (string) FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }


        public event EventHandler DocEntryChanged
        {
            // Removing a handler that was never added leaves the slot unchanged.
            add { eventHandlerSlot03 += value; }
            remove { eventHandlerSlot03 -= value; }
        }


        public event EventHandler CanceledChanged
        {
            add { eventHandlerSlot04 += value; }
            remove { eventHandlerSlot04 -= value; }
        }


        public event EventHandler ObjectChanged
        {
            add { eventHandlerSlot05 += value; }
            remove { eventHandlerSlot05 -= value; }
        }
    }
}
