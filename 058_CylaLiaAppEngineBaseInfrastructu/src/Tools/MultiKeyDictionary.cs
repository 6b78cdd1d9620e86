/*
 * Dictionaries addressed by two, three or four keys, built as nested maps. Each class derives from
 * Dictionary keyed by its first key, and each value is the next smaller map, ending in a plain
 * Dictionary for the last two keys. Writes through the indexers or Add create any missing inner
 * level on the way down, and the multi-key Remove overloads drop inner maps that become empty, so
 * an outer key stays only while it holds entries. ToList flattens the tree into DictionaryItem
 * records that carry every key with its value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Tools
{
    public class MultiKeyDictionary<K1, K2, V> : Dictionary<K1, Dictionary<K2, V>>
    {
        /// <summary>
        /// If either key is absent the getter throws ArgumentOutOfRangeException; the setter
        /// creates the inner map for a new key1, then adds or overwrites the value.
        /// </summary>
        public V this[K1 key1, K2 key2]
        {
            get
            {
                if (!ContainsKey(key1) || !this[key1].ContainsKey(key2))
                {
                    throw new ArgumentOutOfRangeException();
                }
                return this[key1][key2];
            }
            set
            {
                if (!ContainsKey(key1))
                {
                    this[key1] = new Dictionary<K2, V>();
                }
                this[key1][key2] = value;
            }
        }

        public bool ContainsKey(K1 key1, K2 key2) => ContainsKey(key1) && this[key1].ContainsKey(key2);

        /// <summary>
        /// Unlike Dictionary.Add this does not throw on a duplicate: an existing (key1, key2) entry
        /// is overwritten, as the last step shows.
        /// </summary>
        public void Add(K1 key1, K2 key2, V value)
        {
            if (!ContainsKey(key1))
            {
                base.Add(key1, new Dictionary<K2, V> { { key2, value } });
                return;

            }
            if (!this[key1].ContainsKey(key2))
            {
                this[key1].Add(key2, value);
                return;
            }
            this[key1][key2] = value;
        }

        /// <summary>
        /// Removes the entry if present and then drops key1 once its inner map is empty; for
        /// example, {a:{x:1}} after Remove(a, x) has no a entry, so Count becomes 0.
        /// </summary>
        public void Remove(K1 key1, K2 key2)
        {
            if (ContainsKey(key1, key2))
            {
                this[key1].Remove(key2);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }

        /// <summary>
        /// Yields one item per stored value, in dictionary enumeration order; {a:{x:1, y:2}} gives
        /// (a,x,1) and (a,y,2).
        /// </summary>
        public List<DictionaryItem> ToList()
        {
            return this.SelectMany(key1 => key1.Value.Select(key2 => new DictionaryItem
            {
                Key1 = key1.Key,
                Key2 = key2.Key,
                Value = key2.Value
            })).ToList();
        }

        public class DictionaryItem
        {
            public K1 Key1 { get; set; }
            public K2 Key2 { get; set; }
            public V Value { get; set; }
        }
    }

    public class MultiKeyDictionary<K1, K2, K3, V> : Dictionary<K1, MultiKeyDictionary<K2, K3, V>>
    {
        /// <summary>
        /// A missing key1 returns default(V). Once key1 exists the two-key getter is used, so a
        /// missing key2 or key3 throws ArgumentOutOfRangeException.
        /// </summary>
        public V this[K1 key1, K2 key2, K3 key3]
        {
            get
            {
                if (!ContainsKey(key1))
                {
                    return default(V);
                }
                return this[key1][key2, key3];
            }
            set
            {
                if (!ContainsKey(key1))
                {
                    this[key1] = new MultiKeyDictionary<K2, K3, V>();
                }
                this[key1][key2, key3] = value;
            }
        }

        public bool ContainsKey(K1 key1, K2 key2) => ContainsKey(key1) && this[key1].ContainsKey(key2);

        public bool ContainsKey(K1 key1, K2 key2, K3 key3) => ContainsKey(key1) && this[key1].ContainsKey(key2, key3);

        /// <summary>
        /// Creates the key1 and key2 levels as needed and sets the value by indexer, so a duplicate
        /// key triple overwrites.
        /// </summary>
        public void Add(K1 key1, K2 key2, K3 key3, V value)
        {
            if (!ContainsKey(key1))
            {
                this[key1] = new MultiKeyDictionary<K2, K3, V>();
            }
            if (!this[key1].ContainsKey(key2))
            {
                this[key1][key2] = new Dictionary<K3, V>();
            }
            this[key1][key2][key3] = value;
        }

        /// <summary>
        /// Removes the whole key2 subtree under key1 through the inner Dictionary.Remove, then
        /// prunes key1 if nothing is left.
        /// </summary>
        public void Remove(K1 key1, K2 key2)
        {
            if (ContainsKey(key1, key2))
            {
                this[key1].Remove(key2);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }
        /// <summary>
        /// Delegates to the inner two-key Remove, which prunes key2 when its map empties, then
        /// prunes key1; with a single stored entry (a,b,c), Remove(a,b,c) leaves Count at 0.
        /// </summary>
        public void Remove(K1 key1, K2 key2, K3 key3)
        {
            if (ContainsKey(key1, key2, key3))
            {
                this[key1].Remove(key2, key3);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }

        public List<DictionaryItem> ToList()
        {
            return this.SelectMany(key1 => key1.Value.SelectMany(key2 => key2.Value.Select(key3 => new DictionaryItem
            {
                Key1 = key1.Key,
                Key2 = key2.Key,
                Key3 = key3.Key,
                Value = key3.Value
            }))).ToList();
        }

        public class DictionaryItem
        {
            public K1 Key1 { get; set; }
            public K2 Key2 { get; set; }
            public K3 Key3 { get; set; }
            public V Value { get; set; }
        }
    }

    public class MultiKeyDictionary<K1, K2, K3, K4, V> : Dictionary<K1, MultiKeyDictionary<K2, K3, K4, V>>
    {
        /// <summary>
        /// Returns default(V) while key1 or key2 is absent, but the innermost two-key getter throws
        /// when key3 or key4 is absent.
        /// </summary>
        public V this[K1 key1, K2 key2, K3 key3, K4 key4]
        {
            get
            {
                if (!ContainsKey(key1))
                {
                    return default(V);
                }
                return this[key1][key2, key3, key4];
            }
            set
            {
                if (!ContainsKey(key1))
                {
                    this[key1] = new MultiKeyDictionary<K2, K3, K4, V>();
                }
                this[key1][key2, key3, key4] = value;
            }
        }

        public bool ContainsKey(K1 key1, K2 key2) => ContainsKey(key1) && this[key1].ContainsKey(key2);

        public bool ContainsKey(K1 key1, K2 key2, K3 key3) => ContainsKey(key1) && this[key1].ContainsKey(key2, key3);

        public bool ContainsKey(K1 key1, K2 key2, K3 key3, K4 key4) => ContainsKey(key1) && this[key1].ContainsKey(key2, key3, key4);

        /// <summary>
        /// Makes the key1 level if missing and passes the rest to the three-key Add, which builds
        /// the lower levels and overwrites duplicates.
        /// </summary>
        public void Add(K1 key1, K2 key2, K3 key3, K4 key4, V value)
        {
            if (!ContainsKey(key1))
            {
                this[key1] = new MultiKeyDictionary<K2, K3, K4, V>();
            }
            this[key1].Add(key2, key3, key4, value);
        }

        public void Remove(K1 key1, K2 key2)
        {
            if (ContainsKey(key1, key2))
            {
                this[key1].Remove(key2);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }
        public void Remove(K1 key1, K2 key2, K3 key3)
        {
            if (ContainsKey(key1, key2, key3))
            {
                this[key1].Remove(key2, key3);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }
        /// <summary>
        /// Pruning cascades: each inner Remove drops its own emptied levels before this one checks
        /// whether key1 still holds anything.
        /// </summary>
        public void Remove(K1 key1, K2 key2, K3 key3, K4 key4)
        {
            if (ContainsKey(key1, key2, key3, key4))
            {
                this[key1].Remove(key2, key3, key4);
                if (!this[key1].Any())
                {
                    Remove(key1);
                }
            }
        }

        /// <summary>
        /// Flattens four levels into one item per value, each carrying all four keys.
        /// </summary>
        public List<DictionaryItem> ToList()
        {
            return this.SelectMany(key1 => key1.Value.SelectMany(key2 => key2.Value.SelectMany(key3 => key3.Value.Select(key4 => new DictionaryItem
            {
                Key1 = key1.Key,
                Key2 = key2.Key,
                Key3 = key3.Key,
                Key4 = key4.Key,
                Value = key4.Value
            })))).ToList();
        }

        public class DictionaryItem
        {
            public K1 Key1 { get; set; }
            public K2 Key2 { get; set; }
            public K3 Key3 { get; set; }
            public K4 Key4 { get; set; }
            public V Value { get; set; }
        }

    }
}
