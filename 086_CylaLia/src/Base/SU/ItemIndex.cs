/*
 * Plain data holder pairing an item code and a unit of measure with a WMS line number; each
 * property only reads and writes its backing field, with no validation.
 */
namespace CylaLia.Base.SU
{
    public class ItemIndex
    {
        private string itemcode;
        private string uom;
        private int wmsLineNum;

        public string Itemcode
        {
            get
            {
                return itemcode;
            }
            set
            {
                itemcode = value;
            }
        }

        public string Uom
        {
            get
            {
                return uom;
            }
            set
            {
                uom = value;
            }
        }

        public int WMSLineNum {
            get
            {
                return wmsLineNum;
            }
            set
            {
                wmsLineNum = value;
            }
        }
    }
}
