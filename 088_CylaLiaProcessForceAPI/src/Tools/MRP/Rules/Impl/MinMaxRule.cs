/*
 * Takes demand from the path item's stock minimum and the quantity to create from its stock
 * maximum, each cast to decimal.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Rules.Impl
{ [PostSharp.Patterns.Diagnostics.Log]
  
  class MinMaxRule : IMinMaxRule
  {
    public decimal GetDemandQty(Obj.IPathItem pathItem)
    {
      return (decimal)pathItem.Item.MinimumOnStock;
    }

    public decimal GetQtyToCreate(Obj.IPathItem pathItem)
    {
      return (decimal)pathItem.Item.MaximumOnStock;
    }
  }
}
