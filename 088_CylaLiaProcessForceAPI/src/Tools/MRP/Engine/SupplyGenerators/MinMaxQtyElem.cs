/*
 * Holds a demand quantity, a replenishment quantity and a boolean flag, with no logic of its own.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class MinMaxQtyElem
    {
        public decimal DemandQty { get; set; }
        public decimal ReplenishmentQty { get; set; }
        public bool IsUsedReplanishment { get; set; }
    }
}
