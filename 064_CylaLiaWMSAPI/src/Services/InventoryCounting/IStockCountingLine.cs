/*
 * Read-only view of one counted stock line: quantity, location, storage unit, item, and batch or
 * serial details. CatchWeightQuantity is the only property that can be set through this interface.
 */
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public interface IStockCountingLine
    {
        int Code { get; }
        int DocEntry { get; }
        int EmplID { get; }
        /// <summary>
        /// The type is decimal here, while IInventoryCountingLines keeps Quantity as a double.
        /// </summary>
        decimal Quantity { get; }
        string Whs { get; }
        string BinAbs { get; }
        string SUCode { get; }
        string ItemCode { get; }
        string Revision { get; }
        DateTime AddmisionDate { get; }
        string BatchNumber { get; }
        DateTime ExpiryDate { get; }
        string InternalSerialNumber { get; }
        DateTime ManufactureDate { get; }
        string ManufacturerSerialNumber { get; }
        double CatchWeightQuantity { get; set; }
        string InventoryCountingWMSCode { get; }
        string MasterSUCode { get; }
        int UpdatedInSAP { get; }
    }
}
