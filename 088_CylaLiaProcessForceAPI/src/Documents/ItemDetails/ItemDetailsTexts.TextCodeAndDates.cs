/*
 * Exposes a text code and a from/to date range as properties that read and write the same-named
 * keys in the inherited FieldDictionary, with change events for both dates whose subscribers are
 * kept in handlerSlot6 and affi.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts
    {
        /// <summary>
        /// DefaultValue is only metadata for designers and serializers; it does not assign an empty
        /// string to the field.
        /// </summary>
        [DefaultValue("")]
        public string U_TxtCode
        {
            get { return FieldDictionary["U_TxtCode"].Value; }
            set { FieldDictionary["U_TxtCode"].Value = value; }
        }
        public event EventHandler U_FromDateChanged
        {
            add { handlerSlot6 += value; }
            remove { handlerSlot6 -= value; }
        }
        public DateTime U_FromDate
        {
            get { return FieldDictionary["U_FromDate"].Value; }
            set { FieldDictionary["U_FromDate"].Value = value; }
        }
        /// <summary>
        /// Unlike U_FromDateChanged, subscribers go to affi rather than a numbered slot.
        /// </summary>
        public event EventHandler U_ToDateChanged
        {
            add { affi += value; }
            remove { affi -= value; }
        }
        public DateTime U_ToDate
        {
            get { return FieldDictionary["U_ToDate"].Value; }
            set { FieldDictionary["U_ToDate"].Value = value; }
        }
    }
}
