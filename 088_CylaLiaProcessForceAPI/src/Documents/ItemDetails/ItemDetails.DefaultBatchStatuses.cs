/*
 * Exposes default batch and QC status properties backed by entries in the field dictionary, each
 * with a change event whose handlers are added to and removed from a numbered slot.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {

        public event EventHandler U_PFDfBSChanged
        {
            add { eventHandlerSlot33 += value; }
            remove { eventHandlerSlot33 -= value; }
        }

        /// <summary>
        /// DefaultValue only records Released as metadata for designers and serializers; it does
        /// not set the field.
        /// </summary>
        [DefaultValue(BatchStatus.Released)]
        public BatchStatus U_PFDfBS
        {
            get { return FieldDictionary["U_PFDfBS"].Value; }
            set { FieldDictionary["U_PFDfBS"].Value = value; }
        }

        public event EventHandler U_SapDfQCSChanged
        {
            add { eventHandlerSlot34 += value; }
            remove { eventHandlerSlot34 -= value; }
        }

        /// <summary>
        /// Likewise, Passed here is metadata only.
        /// </summary>
        [DefaultValue(QCStatus.Passed)]
        public QCStatus U_SapDfQCS
        {
            get { return FieldDictionary["U_SapDfQCS"].Value; }
            set { FieldDictionary["U_SapDfQCS"].Value = value; }
        }
    }
}
