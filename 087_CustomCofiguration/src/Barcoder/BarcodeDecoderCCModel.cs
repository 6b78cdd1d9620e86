/*
 * Describes a barcode decoder record stored in a header table with two child tables, plus two
 * integer settings kept in the base model's data-property store.
 */
using CylaLia.Base.Packaging;

namespace CustomCofiguration.Barcoder
{
    public class BarcodeDecoderCCModel : BaseModel
    {
        public BarcodeDecoderCCModel()
        {
            TableName = "@CT_WMS_OBAR";
            UdoKey = "CT_WMS_OBAR";
            // The child tables are registered in the constructor, so every new instance has both
            // of them, in this order.
            Children.Add(new BaseModelChild() { TableName = "@CT_WMS_BAR1", UdoKey = "CT_WMS_BAR1" });
            Children.Add(new BaseModelChild() { TableName = "@CT_WMS_BAR2", UdoKey = "CT_WMS_BAR2" });
        }


        public int Enabled
        {
            get { return GetDataProperty("Enabled"); }
            set { SetDataProperty(value, "Enabled"); }
        }

        public int UseGs1Decoder
        {
            get { return GetDataProperty("UseGs1Decoder"); }
            set { SetDataProperty(value, "UseGs1Decoder"); }
        }    
    }
}
