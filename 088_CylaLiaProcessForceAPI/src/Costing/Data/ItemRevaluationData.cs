/*
 * Carries one item's revaluation input: its item code, a decimal price and, optionally, a
 * warehouse.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    class ItemRevaluationData
    {
        public string ItemCode { get; set; }
        public decimal Price { get; set; }
        public string Warehouse { get; set; }
        public ItemRevaluationData(string itemCode, decimal price, string warehouse)
        {
            ItemCode = itemCode;
            Price = price;
            Warehouse = warehouse;
        }
        /// <summary>
        /// Warehouse stays null when this overload is used.
        /// </summary>
        public ItemRevaluationData(string itemCode, decimal price)
        {
            ItemCode = itemCode;
            Price = price;
        }
    }
}
