/*
 * Plain holder pairing a due date with a warehouse code.
 */
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class LinkAggrElem
    {
        public DateTime Date { get; set; }
        public string WhsCode { get; set; }
    }
}
