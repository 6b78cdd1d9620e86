/*
 * Supplies a min/max rule whose demand and quantity to create both equal the path item's
 * required-on-stock value, cast to decimal.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Utils;
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    class RequiredRule : IMinMaxRule
    {
        public decimal GetDemandQty(IPathItem pathItem)
        {
            decimal result = (decimal)pathItem.Item.ReqOnStock;
            return result;
        }

        public decimal GetQtyToCreate(IPathItem pathItem)
        {
            // Returns the same value as GetDemandQty, so the quantity created always matches the
            // demand.
            decimal result = (decimal)pathItem.Item.ReqOnStock;
            return result;
        }
    }
}
