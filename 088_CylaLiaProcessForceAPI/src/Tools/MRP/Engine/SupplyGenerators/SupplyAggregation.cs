/*
 * Carries supply figures for one path item as plain settable decimals, plus a sequence of links,
 * with no computation of its own.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class SupplyAggregation
    {
        public Obj.IPathItem Path { get; set; }
        public decimal InStock { get; set; }
        public decimal OutStock { get; set; }
        public decimal AggrSupply { get; set; }
        public decimal AggrStockSupply { get; set; }
        public IEnumerable<ILink> Links { get; set; }

        /// <summary>
        /// Leaves every property at its default, so Path and Links start null and all amounts start
        /// at zero.
        /// </summary>
        public SupplyAggregation()
        {
        }
    }
}
