/*
 * Pairs a target warehouse code with a quantity and has no behavior.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public class StockTransferElem
    {
        public string ToWhsCode { get; set; }
        public decimal Qty { get; set; }
    }
}
