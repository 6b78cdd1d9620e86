/*
 * Applies a min-max rule in which both the demand quantity and the quantity to create equal the
 * item's maximum stock.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    internal class MaximumRule : IMinMaxRule
    {
        public decimal GetDemandQty(IPathItem pathItem)
        {
            return (decimal)pathItem.Item.MaximumOnStock;
        }

        /// <summary>
        /// This gives the same value as GetDemandQty and ignores any stock already on hand.
        /// </summary>
        public decimal GetQtyToCreate(IPathItem pathItem)
        {
            return (decimal)pathItem.Item.MaximumOnStock;
        }
    }
}
