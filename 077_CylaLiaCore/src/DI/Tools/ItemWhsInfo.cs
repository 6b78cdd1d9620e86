/*
 * Immutable value holding one item's settings for one warehouse: the item and warehouse codes,
 * lock and drop-ship flags, and minimum stock, maximum stock and minimum order quantities.
 */
namespace CylaLia.Core.DI.Tools
{
    public struct ItemWhsInfo
    {
        public string ItemCode { get; }
        public string WhsCode { get; }
        public bool Locked { get; }
        public bool DropShip { get; }
        public double MinStock { get; }
        public double MaxStock { get; }
        public double MinOrder { get; }

        /// <summary>
        /// Arguments are stored exactly as given, with no range checks, so a minimum stock above
        /// maximum stock is accepted.
        /// </summary>
        public ItemWhsInfo(string itemCode, string whsCode, bool locked, bool dropShip, double minstock, double maxStock, double minOrder)
        {
            this.ItemCode = itemCode;
            this.WhsCode = whsCode;
            this.Locked = locked;
            this.DropShip = dropShip;
            this.MinStock = minstock;
            this.MaxStock = maxStock;
            this.MinOrder = minOrder;
        }
    }
}
