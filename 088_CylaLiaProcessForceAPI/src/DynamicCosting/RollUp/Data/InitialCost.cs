/*
 * Holds an item's starting cost plus per-warehouse and per-price-list costs, each keyed by string.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class InitialCost
    {
        public string ItemCode { get; set; }

        public decimal Cost { get; set; }

        public Dictionary<string, decimal> WarehouseCosts { get; set; }

        public Dictionary<string, decimal> PriceListCosts { get; set; }

        public InitialCost()
        {
            ItemCode = "";
            Cost = Decimal.Zero;
            // Both dictionaries start empty and use the default string comparer, so keys match
            // case-sensitively.
            WarehouseCosts = new Dictionary<string, decimal>();
            PriceListCosts = new Dictionary<string, decimal>();
        }

    }
}
