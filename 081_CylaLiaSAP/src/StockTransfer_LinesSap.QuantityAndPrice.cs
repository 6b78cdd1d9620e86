/*
 * Exposes a stock transfer line's quantity, price, currency, rate, discount and vendor number by
 * passing each get and set straight through to the wrapped stocktransfer_lines object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class StockTransfer_LinesSap : BaseCOMBridge, StockTransfer_Lines
    {
        public double Quantity { get => stocktransfer_lines.Quantity; set => stocktransfer_lines.Quantity = value; }
        public double Price { get => stocktransfer_lines.Price; set => stocktransfer_lines.Price = value; }
        /// <summary>
        /// Values are forwarded unchanged: nothing here checks strings for null or empty, relates
        /// Currency to Rate, or bounds DiscountPercent.
        /// </summary>
        public string Currency { get => stocktransfer_lines.Currency; set => stocktransfer_lines.Currency = value; }
        public double Rate { get => stocktransfer_lines.Rate; set => stocktransfer_lines.Rate = value; }
        public double DiscountPercent { get => stocktransfer_lines.DiscountPercent; set => stocktransfer_lines.DiscountPercent = value; }
        public string VendorNum { get => stocktransfer_lines.VendorNum; set => stocktransfer_lines.VendorNum = value; }
    }
}
