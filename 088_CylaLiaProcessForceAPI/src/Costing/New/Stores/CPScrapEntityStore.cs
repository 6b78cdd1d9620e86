/*
 * Keeps lists of ICpScrCostEntry values per ItemKey, filled in one step from the injected data
 * provider and read back through the key set.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    [Log(AttributeExclude = true)]
    [LogAttribute]
    public class CPScrapEntityStore : BaseStore<ItemKey, List<ICpScrCostEntry>>
    {
        private CpScrapEntityDataProvider _dataProvider;

        public CPScrapEntityStore(IContainer container, CpScrapEntityDataProvider provider) : base(container)
        {
            _dataProvider = provider;
        }

        internal IEnumerable<ItemKey> GetKeys()
        {
            return _store.Keys;
        }

        /// <summary>
        /// Replaces the whole store with the provider's result instead of merging, so entries from
        /// an earlier load are dropped.
        /// </summary>
        internal void Collect()
        {
            _store = _dataProvider.CollectData(_container);
        }
    }
}
