/*
 * Exposes two item fields, a default QC status and an expiry-date evaluation type, each read and
 * written through the FieldDictionary entry named after its property, with a change event whose
 * handlers live in a numbered slot field.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public event EventHandler U_PFDfQCSChanged
        {
            add { eventHandlerSlot35 += value; }
            remove { eventHandlerSlot35 -= value; }
        }

        /// <summary>
        /// DefaultValue is only metadata; the getter still returns whatever FieldDictionary holds.
        /// </summary>
        [System.ComponentModel.DefaultValue(_Other_.AdditionalBatchDetails.QCStatus.Passed)]
        public _Other_.AdditionalBatchDetails.QCStatus U_PFDfQCS
        {
            get { return FieldDictionary["U_PFDfQCS"].Value; }
            set { FieldDictionary["U_PFDfQCS"].Value = value; }
        }

        public event EventHandler U_ExpTypChanged
        {
            add { eventHandlerSlot36 += value; }
            remove { eventHandlerSlot36 -= value; }
        }

        [System.ComponentModel.DefaultValue(ExpiryDateEvaluation.CreateDate)]
        public ExpiryDateEvaluation U_ExpTyp
        {
            // The entry is looked up by this exact key string on each access.
            get { return FieldDictionary["U_ExpTyp"].Value; }
            set { FieldDictionary["U_ExpTyp"].Value = value; }
        }
    }
}
