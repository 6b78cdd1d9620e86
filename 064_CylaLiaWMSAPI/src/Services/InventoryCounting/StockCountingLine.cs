/*
 * Carries one counted stock line: who counted it, which count and document it belongs to, the item
 * with its revision and quantity, the place given as warehouse, bin and SU codes, and the batch,
 * serial and date details.
 */
using System;
using Force.DeepCloner;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class StockCountingLine : Entity, IStockCountingLine
    {
        #region Properties
        public Guid Guid { get; set; }
        /// <summary>
        /// Code can only be set from inside this assembly.
        /// </summary>
        public int Code { get; internal set; }

        public int EmplID { get; set; }
        public string InventoryCountingWMSCode { get; set; }
        public int DocEntry { get; set; }
        public decimal Quantity { get; set; }
        public string Whs { get; set; }
        public string BinAbs { get; set; }
        public string SUCode { get; set; }
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public DateTime AddmisionDate { get; set; }
        public string BatchNumber { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string InternalSerialNumber { get; set; }
        public DateTime ManufactureDate { get; set; }
        public string ManufacturerSerialNumber { get; set; }
        public double CatchWeightQuantity { get; set; }
        public int UpdatedInSAP { get; set; }
        public string MasterSUCode { get; set; }
        public Base.BaseDbAction DbAction { get; set; }

        public bool AutoFillSUContent { get; set; }

        #endregion
        /// <summary>
        /// A new line starts with DbAction set to None and AutoFillSUContent off until a caller
        /// changes them.
        /// </summary>
        public StockCountingLine()
        {
            this.DbAction = Base.BaseDbAction.None;
            this.AutoFillSUContent = false;
        }
        /// <summary>
        /// DeepClone copies the whole object graph, so the clone shares no reference-type members
        /// with this line.
        /// </summary>
        public override object Clone()
        {
            return this.DeepClone();
        }

    }
}
