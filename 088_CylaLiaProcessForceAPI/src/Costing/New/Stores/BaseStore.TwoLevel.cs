using StructureMap;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    /// <summary>
    /// Base store for two level data
    /// </summary>
    /// <typeparam name="H"></typeparam>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class BaseStore<H, K, V>
    {
        protected readonly IContainer _container;
        /// <summary>
        /// Each master key maps to its own inner store, so values are held under two nested keys
        /// and inner stores share this container.
        /// </summary>
        protected Dictionary<H, BaseStore<K, V>> _Store;
        /// <summary>
        /// Initilaze new instance of <seealso cref="BaseStore{H, K, V}"/>
        /// </summary>
        /// <param name="container"></param>
        public BaseStore(IContainer container)
        {
            this._container = container;
            _Store = new Dictionary<H, BaseStore<K, V>>();
        }


        /// <summary>
        /// Get value of <typeparamref name="V"/> for given <param name="masterKey"></param> and <paramref name="key"/>
        /// </summary>
        /// <param name="masterKey"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public V Get(H masterKey, K key)
        {
            BaseStore<K, V> value = null;
            // A missing master key yields default(V), the same result as a present master key
            // whose inner store lacks the key, so callers cannot tell the two apart.
            if (_Store.TryGetValue(masterKey, out value)) return value.Get(key);
            else return default(V);
        }

        /// <summary>
        /// Sets the <paramref name="value"/> for given <typeparamref name="H"/> and <typeparamref name="K"/>, if <see cref="BaseStore{H, K, V}"/> with <typeparamref name="H"/> does not 
        /// contain <typeparamref name="H"/>, then new instance will be created based on input data
        /// </summary>
        /// <param name="masterKey"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Set(H masterKey, K key, V value)
        {
            BaseStore<K, V> store = null;
            // The inner store is created lazily on the first Set for a master key; later calls
            // reuse it, so setting the same pair twice goes to the inner store's Set.
            if (!_Store.TryGetValue(masterKey, out store))
            {
                store = new BaseStore<K, V>(_container);
                store.Set(key, value);
                // Add runs only after TryGetValue reported the key missing, so it cannot hit a
                // duplicate key here.
                _Store.Add(masterKey, store);
            }
            else
            {
                store.Set(key, value);
            }
        }
        /// <summary>
        /// Checks if <see cref="BaseStore{H, K, V}"/> contains <typeparamref name="H"/> in <paramref name="masterKey"/>
        /// </summary>
        /// <param name="masterKey"></param>
        /// <returns></returns>
        public bool HasKey(H masterKey)
        {
            // True once any value was set under the master key; it says nothing about which inner
            // keys exist.
            return _Store.ContainsKey(masterKey);
        }
    }
}
