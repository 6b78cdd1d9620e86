/*
 * Holds values in a dictionary keyed by K, and keeps a container for subclasses that fill it. A
 * lookup on a missing key returns the default value, while adding the same key twice fails.
 */
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    public class BaseStore<K, V> : IEnumerable<KeyValuePair<K, V>>
    {
        protected readonly IContainer _container;
        protected Dictionary<K, V> _store;


        public BaseStore(IContainer container)
        {
            _container = container;
            _store = new Dictionary<K, V>();
        }

        public V Get(K key)
        {
            V val;
            // A missing key leaves val at default(V), for example null for reference types,
            // instead of throwing.
            _store.TryGetValue(key, out val);

            return val;
        }

        public void Set(K key, V value)
        {
            // Dictionary.Add throws ArgumentException when the key already exists, so use HasKey
            // to guard repeated keys.
            _store.Add(key, value);
        }

        public bool HasKey(K key)
        {
            return _store.ContainsKey(key);
        }

        public IEnumerable<V> GetValues()
        {
            return _store.Values;
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return _store.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _store.GetEnumerator();
        }
    }
}
