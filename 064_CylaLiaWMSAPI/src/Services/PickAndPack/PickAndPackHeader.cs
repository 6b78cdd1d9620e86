/*
 * Header entity holding three inventory counting strings; Clone returns a deep copy made by
 * DeepCloner rather than a shallow one.
 */
using Force.DeepCloner;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackHeader : Entity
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
