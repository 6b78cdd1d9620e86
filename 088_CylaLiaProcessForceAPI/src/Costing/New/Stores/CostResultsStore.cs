/*
 * Stores costing rollup data by item result key, adding nothing to its base.
 */
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class CostResultsStore : BaseStore<ItemResultKey, ICostingRolupData>
    {
        public CostResultsStore(IContainer container) : base(container)
        {
         }
    }
}
