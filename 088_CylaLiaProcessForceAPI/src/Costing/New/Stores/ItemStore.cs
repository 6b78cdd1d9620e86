/*
 * Loads items by passing the container to the provider and adopting the dictionary the provider
 * returns.
 */
using StructureMap;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class ItemStore : BaseStore<string, Itemproperties>
    {
        private ItemDataProvider itemNameDataProvider;
         
        public ItemStore(IContainer container, ItemDataProvider provider) : base(container)
        {
            itemNameDataProvider = provider;
        }

        internal void Collect()
        {
            // Reassigning _store drops any entries added earlier through Set instead of merging
            // them.
            _store = itemNameDataProvider.CollectData(_container);
        }
    }
}
