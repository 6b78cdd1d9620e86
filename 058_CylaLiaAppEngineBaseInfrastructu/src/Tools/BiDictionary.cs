/*
 * Two-way map kept as one Dictionary per direction: Add and Remove change both, while Forward and
 * Backward give read-only lookup through an indexer over each.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Tools
{
    public class BiDictionary<K1, K2>
    {
        private Dictionary<K1, K2> _forward;
        private Dictionary<K2, K1> _backward;

        public Indexer<K1, K2> Forward { get; private set; }
        public Indexer<K2, K1> Backward { get; private set; }

        public BiDictionary()
        {
            this._forward = new Dictionary<K1, K2>();
            this._backward = new Dictionary<K2, K1>();
            this.Forward = new Indexer<K1, K2>(this._forward);
            this.Backward = new Indexer<K2, K1>(this._backward);
        }

        /// <summary>
        /// If either key is already present, Dictionary.Add throws ArgumentException.
        /// </summary>
        public void Add(K1 k1, K2 k2)
        {
            this._forward.Add(k1, k2);
            this._backward.Add(k2, k1);
        }

        public bool ContainsForwardKey(K1 k1) => this._forward.ContainsKey(k1);

        public bool ContainsBackwardKey(K2 k2) => this._backward.ContainsKey(k2);

        /// <summary>
        /// Each key is removed only from its own map, so the pair passed should match; absent keys
        /// are ignored.
        /// </summary>
        public void Remove(K1 k1, K2 k2)
        {
            this._forward.Remove(k1);
            this._backward.Remove(k2);
        }

        public class Indexer<K3, K4>
        {
            private Dictionary<K3, K4> _dictionary;

            public Indexer(Dictionary<K3, K4> dictionary) => this._dictionary = dictionary;

            public K4 this[K3 index]
            {
                // A missing key throws KeyNotFoundException, as Dictionary's indexer does.
                get => this._dictionary[index];
            }
        }
    }
}
