/*
 * Keeps a list of ICostEntity values per ItemKey, loaded by the injected CostEntityDataProvider,
 * which is handed the container, and read back through the key set.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Costing.New.DataProviders;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    [Log(AttributeExclude = true)]
    [LogAttribute]
    public class CostEntityStore : BaseStore<ItemKey, List<ICostEntity>>
    {
        private CostEntityDataProvider _dataProvider;

        public CostEntityStore(IContainer container, CostEntityDataProvider provider) : base(container)
        {
            _dataProvider = provider;
        }

        internal IEnumerable<ItemKey> GetKeys()
        {
            return _store.Keys;
        }

        /// <summary>
        /// Each call swaps in a fresh collection, so GetKeys reflects only the latest load.
        /// </summary>
        internal void Collect()
        {
            _store = _dataProvider.CollectData(_container);
        }
    }
}
