/*
 * Contract for one detail line of a printed item: quantity, weight, DistNumber, supplier batch,
 * UoM, card code, expiry and manufacture dates.
 */
using System;

namespace CylaLia.Base.Printer.Interface
{
    public interface IItemPrinterDetails
    {
        double Quantity { get; set; }
        double Weight { get; set; }
        string DistNumber { get; set; }
        string SupplierBatch { get; set; }
        string UoM { get; set; }
        string CardCode { get; set; }
        DateTime ExpiryDate { get; set; }
        DateTime VendorMnfDate { get; set; }
    }
}
