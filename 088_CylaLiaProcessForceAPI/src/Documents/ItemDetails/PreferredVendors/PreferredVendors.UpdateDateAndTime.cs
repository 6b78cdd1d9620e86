/*
 * Exposes a create time and an update date and time as DateTime properties stored by key in the
 * shared FieldDictionary, plus two change events whose handlers are kept in delegate fields.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
        [TimeType]
        public DateTime CreateTime
        {
            // Get and set go straight to the dictionary entry, so any code using the same
            // FieldDictionary sees the change.
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public event EventHandler UpdateDateChanged
        {
            // Handlers are combined into one delegate; removing a handler that was never added
            // leaves it unchanged.
            add => handlerSlotEleven += value;

            remove => handlerSlotEleven -= value;
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        public event EventHandler UpdateTimeChanged
        {
            add => handlerSlotTwelve += value;

            remove => handlerSlotTwelve -= value;
        }

        /// <summary>
        /// Like CreateTime and unlike UpdateDate, this property carries TimeType.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }
    }
}
