using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// Two-key map: the level that the three-key MultiKeyDictionary nests under its first key, and
    /// the store of VirtualStore.
    /// </summary>
    public class MultiKeyDictionary<K1, K2, V> : Dictionary<K1, Dictionary<K2, V>>
    {
        public V this[K1 key1, K2 key2]
        {
            get
            {
                // A missing first key gives default(V), as in the deeper variants.
                if (!ContainsKey(key1))
                    return default(V);
                return base[key1][key2];
            }
            set
            {
                if (!ContainsKey(key1))
                    base[key1] = new Dictionary<K2, V>();
                base[key1][key2] = value;
            }
        }

        public bool ContainsKey(K1 key1, K2 key2)
        {
            return ContainsKey(key1) && base[key1].ContainsKey(key2);
        }

        /// <summary>
        /// Add-or-replace, as in the deeper variants.
        /// </summary>
        public void Add(K1 key1, K2 key2, V value)
        {
            this[key1, key2] = value;
        }

        /// <summary>
        /// Drops key1 once its last second key is gone.
        /// </summary>
        public void Remove(K1 key1, K2 key2)
        {
            if (ContainsKey(key1, key2))
            {
                base[key1].Remove(key2);
                if (!base[key1].Any())
                    Remove(key1);
            }
        }
    }
}
