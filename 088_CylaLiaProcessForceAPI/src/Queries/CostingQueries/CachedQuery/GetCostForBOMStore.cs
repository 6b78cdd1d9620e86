/*
 * Keeps BOM costing results in memory, keyed by an ItemRev built from an item code and revision,
 * so repeated lookups can reuse them. Reads return whatever list is stored for that pair, and a
 * write only takes effect when the pair is not yet present.
 */
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using static CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.ItemCostingHelper;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries.CachedQuery
{
    public class GetCostForBOMStore
    {
        private ConcurrentDictionary<ItemRev, List<CostingDetails>> cache = new ConcurrentDictionary<ItemRev, List<CostingDetails>>();

        public List<CostingDetails> GetCostForBOM(string itemCode, string revisionCode)
        {
            List<CostingDetails> r = null;

            // On a miss r stays null, so callers get null rather than an empty list.
            this.cache.TryGetValue(new ItemRev(itemCode, revisionCode), out r);

            return r;
        }

        public void SetCostForBOM(string itemCode, string revision, List<CostingDetails> list)
        {
            List<CostingDetails> w = null;
            if (!cache.TryGetValue(new ItemRev(itemCode, revision), out w))
            {
                // TryAdd also refuses an existing key, so the first list stored for a pair stays
                // in place.
                this.cache.TryAdd(new ItemRev(itemCode, revision), list);
            }
        }
    }
}
