/*
 * Gives an inventory band taken from the item's own Minimum and Maximum.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    class MinMaxRule : IMinMaxRule
    {
        public decimal GetMaximumInverntoryLevel(IPathItem pathItem)
        {
            try
            {
                return (decimal)pathItem.Item.Maximum;
            }
            catch (Exception)
            {
                // A bare throw rethrows the caught exception unchanged, keeping its original stack
                // trace.
                throw;
            }
        }

        public decimal GetMinumimInverntoryLevel(IPathItem pathItem)
        {
            try
            {
                // The floor comes from the item's Minimum, converted to decimal by the cast.
                return (decimal)pathItem.Item.Minimum;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
