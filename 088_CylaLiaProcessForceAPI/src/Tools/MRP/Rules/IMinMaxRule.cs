/*
 * Min/max rule contract returning two decimal quantities for a path item.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public interface IMinMaxRule
    {
        decimal GetDemandQty(IPathItem pathItem);
        decimal GetQtyToCreate(IPathItem pathItem);
    }
}
