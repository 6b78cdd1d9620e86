/*
 * Exposes the e-document export, down-payment, online-quotation and point-of-sale fields of the
 * wrapped SAPbobsCOM document through the Documents interface. Plain values read and write
 * straight through to the documents field. Enum values pass through Wrapper.ConvertEnum in both
 * directions, between the wrapper's enum types and the SAPbobsCOM ones.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;

using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, Documents
    {
        /// <summary>
        /// Kept as a plain int, so no conversion is applied.
        /// </summary>
        public int EDocExportFormat
        {
            get
            {
                return documents.EDocExportFormat;
            }
            set
            {
                documents.EDocExportFormat = value;
            }
        }

        public BoSoStatus DownPaymentStatus
        {
            get
            {
                // The getter and setter convert in opposite directions, so a value set here reads
                // back through both conversions.
                return Wrapper.Wrapper.ConvertEnum<BoSoStatus>(documents.DownPaymentStatus);
            }
            set
            {
                documents.DownPaymentStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSoStatus>(value);
            }
        }

        public BoYesNoEnum CreateOnlineQuotation
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.CreateOnlineQuotation);
            }
            set
            {
                documents.CreateOnlineQuotation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string POSEquipmentNumber
        {
            get
            {
                // Strings pass through unchecked here, so any null or length rule lies with the
                // documents object.
                return documents.POSEquipmentNumber;
            }
            set
            {
                documents.POSEquipmentNumber = value;
            }
        }

        public string POSManufacturerSerialNumber
        {
            get
            {
                return documents.POSManufacturerSerialNumber;
            }
            set
            {
                documents.POSManufacturerSerialNumber = value;
            }
        }

        public int POSCashierNumber
        {
            get
            {
                return documents.POSCashierNumber;
            }
            set
            {
                documents.POSCashierNumber = value;
            }
        }
    }
}
