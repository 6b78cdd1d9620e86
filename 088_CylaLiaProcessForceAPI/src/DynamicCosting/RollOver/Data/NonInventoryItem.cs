using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    /// <summary>
    /// Non-inventory item whose master data cost is updated by the roll-over, with the new cost per
    /// warehouse code.
    /// </summary>
    class NonInventoryItem
    {
        public string ItemCode { get; set; }
        public Dictionary<string, double> Costs { get; set; }

        public NonInventoryItem()
        {
            ItemCode = "";
            Costs = new Dictionary<string, double>();
        }
    }
}
