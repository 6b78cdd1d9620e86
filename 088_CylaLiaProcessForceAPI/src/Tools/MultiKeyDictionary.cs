/*
 * Stores values under three keys as nested dictionaries: the outer level maps key1 to a two-key
 * MultiKeyDictionary, which maps key2 to a Dictionary<K3, V>. Each method checks key1 with the
 * inherited ContainsKey before indexing, because the base indexer throws on a missing key. Inner
 * levels are created on write, and removals drop levels left empty. ToList flattens the nesting
 * into DictionaryItem rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools {
    public class MultiKeyDictionary<K1, K2, K3, V> : Dictionary<K1, MultiKeyDictionary<K2, K3, V>> {
        public V this[K1 key1, K2 key2, K3 key3] {
            get {
                // A missing key1 yields default(V), such as null or 0, instead of throwing; when
                // key1 is present, the inner two-key indexer decides the result.
                if (!ContainsKey(key1))
                    return default(V);
                return base[key1][key2, key3];
            }
            set {
                if (!ContainsKey(key1)) base[key1] = new MultiKeyDictionary<K2, K3, V>();
                base[key1][key2, key3] = value;
            }
        }

        public bool ContainsKey(K1 key1, K2 key2) {
            if (!ContainsKey(key1))
                return false;
            return base[key1].ContainsKey(key2);
        }

        public bool ContainsKey(K1 key1, K2 key2, K3 key3) {
            if (!ContainsKey(key1))
                return false;
            return base[key1].ContainsKey(key2, key3);
        }

        /// <summary>
        /// Writes through indexers rather than the inherited Add, so adding the same key triple
        /// twice overwrites the value instead of throwing.
        /// </summary>
        public void Add(K1 key1, K2 key2, K3 key3, V value) {
            if (!ContainsKey(key1))
                base[key1] = new MultiKeyDictionary<K2, K3, V>();
            if (!base[key1].ContainsKey(key2))
                base[key1][key2] = new Dictionary<K3, V>();
            base[key1][key2][key3] = value;
        }

        public void Remove(K1 key1, K2 key2) {
            if (ContainsKey(key1, key2)) {
                base[key1].Remove(key2);
                // If key2 was the only entry under key1, key1 is removed as well: removing (a, x)
                // from {a: {x: ...}} leaves the dictionary empty.
                if (!base[key1].Any()) {
                    Remove(key1);
                }
            }
        }

        public void Remove(K1 key1, K2 key2, K3 key3) {
            if (ContainsKey(key1, key2, key3)) {
                base[key1].Remove(key2, key3);
                // Once the last third-level entry under key2 goes, the two-key level drops key2;
                // key1 is then dropped if that leaves it empty, so no empty levels stay behind.
                if (!base[key1].Any()) {
                    Remove(key1);
                }
            }
        }

        /// <summary>
        /// Yields one item per stored value: entries (a, x, 1) and (a, y, 2) give two items, and
        /// empty levels add none.
        /// </summary>
        public List<DictionaryItem> ToList() {
            return (from key1 in this
                    from key2 in key1.Value
                    from key3 in key2.Value
                    select new DictionaryItem {
                        Key1 = key1.Key,
                        Key2 = key2.Key,
                        Key3 = key3.Key,
                        Value = key3.Value
                    }).ToList();
        }

        #region Nested type: DictionaryItem

        public class DictionaryItem {
            public K1 Key1 { get; set; }
            public K2 Key2 { get; set; }
            public K3 Key3 { get; set; }
            public V Value { get; set; }
        }

        #endregion
    }
}
