/*
 * Stores one IItemCostingEntry per ItemCostingKey, and all storage behaviour comes from the
 * generic base store.
 */
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    [Log(AttributeExclude = true)]
    [LogAttribute]
    public class ItemCostingStore : BaseStore<ItemCostingKey, IItemCostingEntry>
    {
        public ItemCostingStore(IContainer container) : base(container)
        {
        }
    }
}
