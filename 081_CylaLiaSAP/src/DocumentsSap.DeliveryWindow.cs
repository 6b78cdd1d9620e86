/*
 * Exposes a document's delivery window, vehicle plate, document type and electronic-communication
 * status by forwarding each property to the wrapped `documents` object. The class is partial, so
 * these members share that `documents` field with the rest of `DocumentsSap`. Only the status
 * property converts its value on the way through; the others pass it through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        /// <summary>
        /// Reads and writes go straight to `documents`, so a value set here is immediately visible
        /// through the getter.
        /// </summary>
        public DateTime StartDeliveryTime
        {
            get
            {
                return documents.StartDeliveryTime;
            }

            set
            {
                documents.StartDeliveryTime = value;
            }
        }

        public DateTime EndDeliveryDate
        {
            get
            {
                return documents.EndDeliveryDate;
            }

            set
            {
                documents.EndDeliveryDate = value;
            }
        }

        public DateTime EndDeliveryTime
        {
            get
            {
                return documents.EndDeliveryTime;
            }

            set
            {
                documents.EndDeliveryTime = value;
            }
        }

        public string VehiclePlate
        {
            get
            {
                return documents.VehiclePlate;
            }

            set
            {
                documents.VehiclePlate = value;
            }
        }

        public string ATDocumentType
        {
            get
            {
                return documents.ATDocumentType;
            }

            set
            {
                documents.ATDocumentType = value;
            }
        }


        /// <summary>
        /// The getter converts the underlying status to the wrapper's `ElecCommStatusEnum` through
        /// `Wrapper.ConvertEnum`, and the setter converts back to `SAPbobsCOM.ElecCommStatusEnum`,
        /// so callers use only the wrapper enum.
        /// </summary>
        public ElecCommStatusEnum ElecCommStatus
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<ElecCommStatusEnum>(documents.ElecCommStatus);
            }
            set
            {
                documents.ElecCommStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElecCommStatusEnum>(value);
            }

        }

        /// <summary>
        /// There is no setter, so this wrapper only reads the message.
        /// </summary>
        public string ElecCommMessage
        {
            get
            {
                return documents.ElecCommMessage;
            }
        }
    }
}
