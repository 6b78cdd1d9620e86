/*
 * Gives an inventory band capped by the item's own Maximum, with a floor fixed at zero.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    class MaximumMinMaxRule : IMinMaxRule
    {
        public decimal GetMaximumInverntoryLevel(IPathItem pathItem)
        {
            try
            {
                // The cast converts Maximum to the decimal the interface returns.
                return (decimal)pathItem.Item.Maximum;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public decimal GetMinumimInverntoryLevel(IPathItem pathItem)
        {
            try
            {
                // The item's Minimum is ignored, so every item gets a zero floor here.
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
