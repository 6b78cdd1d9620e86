/*
 * Holds counts for an overview of batches, customers, documents, products and tests, together with
 * database errors; InventoryQuantity is a string, not a number.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class OverviewModel
    {
        public List<ExError> DatabaseErrors { get; set; }

        public int ComplaintsQuantity { get; set; }
        public int BatchesQuantity { get; set; }
        public int CustomersQuantity { get; set; }
        public int DeliveriesQuantity { get; set; }
        public int ReturnsQuantity { get; set; }
        public int ArCreditsQuantity { get; set; }
        public int ProductsAffectedQuantity { get; set; }
        /// <summary>
        /// Returns one less than ProductsAffectedQuantity, except that 0 stays 0: 5 gives 4, and 1
        /// gives 0.
        /// </summary>
        public int NumberOfAffectedProducts => ProductsAffectedQuantity == 0 ? 0 : ProductsAffectedQuantity - 1;
        public string InventoryQuantity { get; set; }
        public int ProductionOrdersQuantity { get; set; }
        public int QualityControlTestsQuantity { get; set; }
    }
}
