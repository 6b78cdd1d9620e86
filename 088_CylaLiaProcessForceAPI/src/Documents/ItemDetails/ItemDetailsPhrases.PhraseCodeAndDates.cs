/*
 * Exposes a phrase row's code and its from/to dates as properties over named FieldDictionary
 * entries, plus events for date changes.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
        /// <summary>
        /// DefaultValue is only descriptive metadata; it does not set the field's starting value.
        /// </summary>
        [DefaultValue("")]
        public string U_PhCode
        {
            get { return FieldDictionary["U_PhCode"].Value; }
            set { FieldDictionary["U_PhCode"].Value = value; }
        }


        /// <summary>
        /// Subscriptions are stored in afbr; the U_FromDate setter below writes the field without
        /// invoking them.
        /// </summary>
        public event EventHandler U_FromDateChanged
        {
            add { afbr += value; }
            remove { afbr -= value; }
        }

        public DateTime U_FromDate
        {
            get { return FieldDictionary["U_FromDate"].Value; }
            set { FieldDictionary["U_FromDate"].Value = value; }
        }

        /// <summary>
        /// Same pattern, with afbs, for U_ToDate.
        /// </summary>
        public event EventHandler U_ToDateChanged
        {
            add { afbs += value; }
            remove { afbs -= value; }
        }

        public DateTime U_ToDate
        {
            get { return FieldDictionary["U_ToDate"].Value; }
            set { FieldDictionary["U_ToDate"].Value = value; }
        }
    }
}
