/*
 * Exposes three item-detail user fields as properties that read and write FieldDictionary entries
 * by field name, and stores change-event subscriptions for two of them in delegate fields declared
 * elsewhere in the partial class.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : Core.UDOBean, IItemDetails
    {
        public int U_ExpWarn
        {
            get => FieldDictionary["U_ExpWarn"].Value;
            set => FieldDictionary["U_ExpWarn"].Value = value;
        }

        public event EventHandler U_ConsWarnChanged
        {
            // Handlers are added to a shared delegate field, so they run only where that field is
            // invoked.
            add => eventHandlerSlot23 += value;
            remove => eventHandlerSlot23 -= value;
        }

        public int U_ConsWarn
        {
            get => FieldDictionary["U_ConsWarn"].Value;
            set => FieldDictionary["U_ConsWarn"].Value = value;
        }

        public event EventHandler U_ShelfTimeChanged
        {
            add => eventHandlerSlot24 += value;
            remove => eventHandlerSlot24 -= value;
        }


        /// <summary>
        /// This attribute is metadata only and does not itself assign "1d" to the field.
        /// </summary>
        [System.ComponentModel.DefaultValue("1d")]
        public string U_ShelfTime
        {
            get => FieldDictionary["U_ShelfTime"].Value;
            set => FieldDictionary["U_ShelfTime"].Value = value;
        }
    }
}
