/*
 * Keeps costing results in a three-level lookup: a dictionary keyed by the general key holds
 * two-level stores keyed by master key and key. Each inner store is created on the first Set for
 * its general key and gets this store's container.
 */
using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    /// <summary>
    /// Base store for storing costing results
    /// </summary>
    /// <typeparam name="S"></typeparam>
    /// <typeparam name="M"></typeparam>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class BaseStore<S, M, K, V>
    {
        protected readonly IContainer _container;
        private readonly Dictionary<S, BaseStore<M, K, V>> _Store;

        public BaseStore(IContainer container)
        {
            this._container = container;
            _Store = new Dictionary<S, BaseStore<M, K, V>>();
        }

        public V Get(S generalKey, M masterKey, K key)
        {
            BaseStore<M, K, V> value = null;
            // A missing general key returns default(V), as a missing master key does one level
            // down, so a stored default value looks the same as an absent entry.
            if (_Store.TryGetValue(generalKey, out value)) return value.Get(masterKey, key);
            else return default(V);
        }

        public void Set(S generlKey, M masterKey, K key, V value)
        {
            BaseStore<M, K, V> store = null;
            if (!_Store.TryGetValue(generlKey, out store))
            {
                // The new inner store is filled before it is added.
                store = new BaseStore<M, K, V>(_container);
                store.Set(masterKey, key, value);
                _Store.Add(generlKey, store);
            }
            else
            {
                store.Set(masterKey, key, value);
            }
        }
    }
}
