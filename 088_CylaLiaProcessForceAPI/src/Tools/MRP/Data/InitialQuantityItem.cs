/*
 * Starting quantity of one item revision in one warehouse, kept alongside a separate quantity for
 * excluded batches.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class InitialQuantityItem
    {
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public string WhsCode { get; set; }
        public decimal InitialQuantity { get; set; }
        public decimal ExcludedBatchQuantity { get; set; }
    }
}
