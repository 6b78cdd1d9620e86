/*
 * Supplies a min/max rule that gives zero demand and zero quantity to create for any path item.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{ [PostSharp.Patterns.Diagnostics.Log]
  
  class MinMaxEmptyRule : IMinMaxRule
  {
    public decimal GetDemandQty(Obj.IPathItem pathItem)
    {
      return decimal.Zero;
    }

    public decimal GetQtyToCreate(Obj.IPathItem pathItem)
    {
      return decimal.Zero;
    }
  }
}
