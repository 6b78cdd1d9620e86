/*
 * Exposes a revision row's U_ValidTo and U_Remarks fields as typed properties stored in
 * FieldDictionary entries, with change events whose handlers are kept in delegate fields of the
 * class.
 */
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions, IUDOChildBean, IEnumerable<IItemDetailsRevisions>
    {
        public event EventHandler U_ValidToChanged
        {
            add { aftd += value; }
            remove { aftd -= value; }
        }

        /// <summary>
        /// No value is cached here, so each read reflects the current dictionary entry and each
        /// write replaces it.
        /// </summary>
        public DateTime U_ValidTo { get => FieldDictionary["U_ValidTo"].Value; set => FieldDictionary["U_ValidTo"].Value = value; }

        public event EventHandler U_RemarksChanged
        {
            add { afte += value; }
            remove { afte -= value; }
        }

        /// <summary>
        /// DefaultValue is only metadata for designers and serializers; it does not set the field's
        /// starting value.
        /// </summary>
        [DefaultValue("")]
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }

        public event EventHandler U_DefaultChanged
        {
            add { onQuantityChanged += value; }
            remove { onQuantityChanged -= value; }
        }
    }
}
