/*
 * Holds the code, status and name of one stock count header, and Clone returns a deep copy made
 * with DeepCloner.
 */
using Force.DeepCloner;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class StockCountingHeader : Entity
    {
        public string InventoryCountingWMSCode { get; set; }
        public string InventoryCountingStatus { get; set; }
        public string InventoryCountingName { get; set; }
        public override object Clone()
        {
            return this.DeepClone();
        }
    }
}
