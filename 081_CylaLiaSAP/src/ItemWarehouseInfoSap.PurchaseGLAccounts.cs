/*
 * Reads and writes the purchasing and stock-adjustment ledger account codes of an item's
 * per-warehouse record by passing each get and set straight to the itemwarehouseinfo object, so
 * nothing is cached or validated here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo
    {
        /// <summary>
        /// The setter assigns to the underlying object at once and passes a null or empty value on
        /// unchanged.
        /// </summary>
        public string GLDecreaseAcct
        {
            get { return itemwarehouseinfo.GLDecreaseAcct; }
            set { itemwarehouseinfo.GLDecreaseAcct = value; }
        }

        public string GLIncreaseAcct
        {
            get { return itemwarehouseinfo.GLIncreaseAcct; }
            set { itemwarehouseinfo.GLIncreaseAcct = value; }
        }

        public string PAReturnAcct
        {
            get { return itemwarehouseinfo.PAReturnAcct; }
            set { itemwarehouseinfo.PAReturnAcct = value; }
        }

        public string PurchaseAcct
        {
            get { return itemwarehouseinfo.PurchaseAcct; }
            set { itemwarehouseinfo.PurchaseAcct = value; }
        }

        public string PurchaseOffsetAcct
        {
            get { return itemwarehouseinfo.PurchaseOffsetAcct; }
            set { itemwarehouseinfo.PurchaseOffsetAcct = value; }
        }

        /// <summary>
        /// This name ends in Account rather than Acct, matching the member it forwards to on the
        /// underlying object.
        /// </summary>
        public string ShippedGoodsAccount
        {
            get { return itemwarehouseinfo.ShippedGoodsAccount; }
            set { itemwarehouseinfo.ShippedGoodsAccount = value; }
        }
    }
}
