/*
 * Reports a zero ceiling and a zero floor for every item, ignoring the path item passed in.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    class MinMaxEmptyRule : IMinMaxRule
    {
        public decimal GetMaximumInverntoryLevel(IPathItem pathItem)
        {
            try
            {
                // Neither the path item nor its Item is read, so a null argument still yields
                // zero.
                return 0;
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
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
