/*
 * Stores values under four keys as nested dictionaries: the outer level maps the first key to a
 * three-key dictionary of the same family, which takes the remaining keys. Reads, writes, lookups
 * and removals check or create the first-key level here and hand the other keys to that inner
 * dictionary. After a removal, inner levels left empty are pruned. ToList flattens all levels into
 * one row per stored value.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public class MultiKeyDictionary<K1, K2, K3, K4, V> : Dictionary<K1, MultiKeyDictionary<K2, K3, K4, V>>
    {
        public new V this[K1 key1, K2 key2, K3 key3, K4 key4]
        {
            get
            {
                // A missing first key yields default(V) instead of throwing; missing deeper keys
                // are up to the inner indexer.
                if (!this.ContainsKey(key1))
                    return default(V);
                return base[key1][key2, key3, key4];
            }
            set
            {
                // The setter creates the inner dictionary on the first write for a new first key.
                if (!this.ContainsKey(key1))
                    base[key1] = new MultiKeyDictionary<K2, K3, K4, V>();
                base[key1][key2, key3, key4] = value;
            }
        }

        /// <summary>
        /// Checks a key prefix, returning false without creating anything when the first key is
        /// absent.
        /// </summary>
        public bool ContainsKey(K1 key1, K2 key2)
        {
            if (base.ContainsKey(key1))
                return base[key1].ContainsKey(key2);
            return false;
        }

        public bool ContainsKey(K1 key1, K2 key2, K3 key3)
        {
            if (base.ContainsKey(key1))
                return base[key1].ContainsKey(key2, key3);
            return false;
        }

        public bool ContainsKey(K1 key1, K2 key2, K3 key3, K4 key4)
        {
            if (base.ContainsKey(key1))
                return base[key1].ContainsKey(key2, key3, key4);
            return false;
        }

        public void Add(K1 key1, K2 key2, K3 key3, K4 key4, V value)
        {
            if (!this.ContainsKey(key1))
                this[key1] = new MultiKeyDictionary<K2, K3, K4, V>();
            // Handling of a duplicate full key is left to the inner Add.
            this[key1].Add(key2, key3, key4, value);
        }

        public void Remove(K1 key1, K2 key2)
        {
            if (ContainsKey(key1, key2))
            {
                this[key1].Remove(key2);
                // Drops the first key once its inner dictionary is empty, e.g. removing (a, b)
                // when b was a's only second key also removes a.
                if (!this[key1].Any())
                    this.Remove(key1);
            }
        }

        public void Remove(K1 key1, K2 key2, K3 key3)
        {
            if (ContainsKey(key1, key2, key3))
            {
                this[key1].Remove(key2, key3);
                // If the inner removal already pruned key2, only key1 needs checking; otherwise an
                // emptied key2 level goes through the two-key Remove, which also prunes key1.
                if (!ContainsKey(key1, key2))
                {
                    if (!this[key1].Any())
                        this.Remove(key1);
                }
                else if (!this[key1][key2].Any())
                    this.Remove(key1, key2);
            }
        }

        public void Remove(K1 key1, K2 key2, K3 key3, K4 key4)
        {
            if (ContainsKey(key1, key2, key3, key4))
            {
                this[key1].Remove(key2, key3, key4);
                // Same pruning as the three-key Remove, one level deeper.
                if (!ContainsKey(key1, key2, key3))
                {
                    if (!this[key1].Any())
                        this.Remove(key1);
                }
                else if (!this[key1][key2][key3].Any())
                    this.Remove(key1, key2, key3);
            }
        }

        public class DictionaryItem { 
        public K1 Key1 { get; set; }
        public K2 Key2 { get; set; }
        public K3 Key3 { get; set; }
        public K4 Key4 { get; set; }
        public V Value { get; set; }
        }

        public List<DictionaryItem> ToList()
        {
            // Nested SelectMany gives one item per innermost entry; an empty dictionary gives an
            // empty list.
            return this.SelectMany(key1 =>
                               key1.Value.SelectMany(key2 =>
                                    key2.Value.SelectMany(key3 =>
                                        key3.Value.Select(key4 =>
                                            new DictionaryItem { Key1 = key1.Key, Key2 = key2.Key, Key3 = key3.Key, Key4 = key4.Key, Value = key4.Value })
                            ))).ToList();
        }
    }
}
