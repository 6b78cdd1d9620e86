/*
 * Result of a price lookup, holding amount, currency code and discount.
 */
namespace CylaLia.AppEngine.MRPPlugin.Tools.Price
{
    public class DeterminedPrice
    {
        public decimal Price { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Zero price, zero discount and empty currency form the default result that the price
        /// lookup returns for missing input or a failed call.
        /// </summary>
        public DeterminedPrice()
        {
            Price = decimal.Zero;
            CurrencyCode = "";
            Discount = decimal.Zero;
        }
    }
}
