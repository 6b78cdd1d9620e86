/*
 * Both quantities come from the path item's minimum stock level, so demand and creation quantities
 * always match.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    internal class MinimumRule : IMinMaxRule
    {
        public decimal GetDemandQty(IPathItem pathItem)
        {
            return (decimal)pathItem.Item.MinimumOnStock;
        }
        public decimal GetQtyToCreate(IPathItem pathItem)
        {
            // This is the same value as GetDemandQty, so nothing beyond the minimum is created.
            return (decimal)pathItem.Item.MinimumOnStock;
        }
    }
}
