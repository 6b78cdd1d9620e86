/*
 * Holds item names in the base store's _store, which Collect fills from the injected
 * ItemNameDataProvider.
 */
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class ItemNameStore : BaseStore<string, string>
    {
        ItemNameDataProvider itemNameDataProvider;

        public ItemNameStore(IContainer container, ItemNameDataProvider provider) : base(container)
        {
            this.itemNameDataProvider = provider;
        }

        [Log("detailed")]
        internal void Collect()
        {
            // Each call replaces the whole dictionary rather than merging into the previous one.
            _store = itemNameDataProvider.CollectData(this._container);
        }
    }
}
