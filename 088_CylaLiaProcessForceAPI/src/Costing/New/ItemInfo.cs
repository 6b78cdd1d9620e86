/*
 * Flags marking an item as a coproduct, final good or scrap, kept together with its item revision.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class ItemInfo
    {
        public bool IsCoproduct { get; set; }
        public bool IsFinalGood { get; set; }
        public bool IsScrap { get; set; }
        public ItemRev itemRev { get; set; }
    }
}
