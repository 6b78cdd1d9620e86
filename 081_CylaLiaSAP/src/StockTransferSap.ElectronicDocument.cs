/*
 * Exposes the electronic-document fields of a stock transfer by forwarding each property to the
 * wrapped stocktransfer object. ElecCommStatus is the only property whose values are converted;
 * the others pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, StockTransfer
    {
        public string VehiclePlate
        {
            get => stocktransfer.VehiclePlate;
            set => stocktransfer.VehiclePlate = value;
        }

        public string ATDocumentType
        {
            get => stocktransfer.ATDocumentType;
            set => stocktransfer.ATDocumentType = value;
        }

        /// <summary>
        /// The export format is forwarded as a plain int with no range check here.
        /// </summary>
        public int EDocExportFormat
        {
            get => stocktransfer.EDocExportFormat;
            set => stocktransfer.EDocExportFormat = value;
        }

        public ElecCommStatusEnum ElecCommStatus
        {
            // Converts the status enum in both directions with Wrapper.ConvertEnum: SAPbobsCOM's
            // enum on read, and back to it on write.
            get => Wrapper.Wrapper.ConvertEnum<ElecCommStatusEnum>(stocktransfer.ElecCommStatus);
            set => stocktransfer.ElecCommStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ElecCommStatusEnum>(value);
        }

        /// <summary>
        /// This property has no setter, so the message can only be read from the wrapped object.
        /// </summary>
        public string ElecCommMessage => stocktransfer.ElecCommMessage;

        public string PointOfIssueCode
        {
            get => stocktransfer.PointOfIssueCode;
            set => stocktransfer.PointOfIssueCode = value;
        }
    }
}
