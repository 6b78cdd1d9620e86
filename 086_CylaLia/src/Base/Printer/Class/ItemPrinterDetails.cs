/*
 * Holds one item's quantity, weight, batch numbers, unit, card code and two dates as settable
 * properties, filled by a single constructor.
 */
using CylaLia.Base.Printer.Interface;

namespace CylaLia.Base.Printer.Class
{
    
    public class ItemPrinterDetails : IItemPrinterDetails
    {
        public double Quantity { get; set; }
        public double Weight { get; set; }
        public string DistNumber { get; set; }
        public string SupplierBatch { get; set; }
        public string UoM { get; set; }
        public string CardCode { get; set; }
        public System.DateTime ExpiryDate { get; set; }
        public System.DateTime VendorMnfDate { get; set; }

     
      
        public ItemPrinterDetails(double quantity,string distNumber, string supplierBatch, System.DateTime expiryDate,System.DateTime vendorMnfDate, string UoM, string cardCode)
        {
            Quantity = quantity;
            DistNumber = distNumber;
            SupplierBatch = supplierBatch;
            ExpiryDate = expiryDate;
            VendorMnfDate = vendorMnfDate;
            CardCode = cardCode;
            // The parameter named UoM hides the property, so "this." is required; without it the
            // parameter would be assigned to itself and the property left null.
            this.UoM = UoM;
            // Weight has no constructor parameter and always starts at zero until set through its
            // setter.
            Weight = 0.0;
        }
    }
}
