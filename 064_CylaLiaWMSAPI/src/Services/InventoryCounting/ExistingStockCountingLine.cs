/*
 * Plain data record for a stock counting line that already exists, implementing both line
 * interfaces through settable properties with no behaviour of its own. It carries quantity,
 * warehouse, bin, storage unit and batch or serial details for one counted item. Its DateTime
 * fields are non-nullable, so an unset date reads as DateTime.MinValue rather than null.
 */
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class ExistingStockCountingLine:IExistingStockCountingLine, IStockCountingLine
    {
        public int OINCDocEntry { get; set; }
        public int OINCLineNum { get; set; }
        public int Code { get; set; }
        public int DocEntry { get; set; }
        public int EmplID { get; set; }
        public decimal Quantity { get; set; }
        public string Whs { get; set; }
        public string BinAbs { get; set; }
        public string SUCode { get; set; }        
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public DateTime AddmisionDate { get; set;}
        public string BatchNumber { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string InternalSerialNumber { get; set; }
        public DateTime ManufactureDate { get; set; }
        public string ManufacturerSerialNumber { get; set; }
        public double CatchWeightQuantity { get; set; }
        public string InventoryCountingWMSCode { get; set; }
        /// <summary>
        /// UpdatedInSAP is an int rather than a bool, so callers compare it against numbers.
        /// </summary>
        public int UpdatedInSAP { get; set; }
        public string MasterSUCode { get; set; }


    }
}
