/*
 * Describes one record in a user-defined object table that links an order number, a WMS
 * transaction, a form identifier and a condition to a barcode decoder code. All values are kept in
 * the base model's data-property store.
 */
using CylaLia.Base.Packaging;

namespace CustomCofiguration.Barcoder
{
    public class BarcodeDecoderAssignmentCCModel : BaseModel
    {
        public BarcodeDecoderAssignmentCCModel()
        {
            TableName = "@CT_WMS_OBDA";
            UdoKey = "CT_WMS_OBDA";
        }

        public int OrderId
        {
            // Each accessor passes its own property name as the key. If a property is renamed
            // without changing its string, it will read and write a different entry.
            get { return GetDataProperty("OrderId"); }
            set { SetDataProperty(value, "OrderId"); }
        }
        public string WMSTransaction
        {
            get { return GetDataProperty("WMSTransaction"); }
            set { SetDataProperty(value, "WMSTransaction"); }
        }
        public string WMSFormId
        {
            get { return GetDataProperty("WMSFormId"); }
            set { SetDataProperty(value, "WMSFormId"); }
        }
        public string Condition
        {
            get { return GetDataProperty("Condition"); }
            set { SetDataProperty(value, "Condition"); }
        }
        public string BarcodeDecoderCode
        {
            get { return GetDataProperty("BarcodeDecoderCode"); }
            set { SetDataProperty(value, "BarcodeDecoderCode"); }
        }
    }
}
