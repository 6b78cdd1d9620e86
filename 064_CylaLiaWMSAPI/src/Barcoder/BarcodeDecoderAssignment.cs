/*
 * Plain data record pairing a barcode decoder's code and name with a WMS transaction, a form id,
 * an order number and condition text.
 */
namespace CylaLia.WMS.API.Barcoder
{

    public class BarcodeDecoderAssignment
    {
        public string Code { get; set; }
        public int OrderId { get; set; }
        public string WMSTransaction { get; set; }
        public string WMSFormId { get; set; }
        public string Condition { get; set; }
        public string BarcodeDecoderCode { get; set; }
        public string BarcodeDecoderName { get; set; }

    }
}
