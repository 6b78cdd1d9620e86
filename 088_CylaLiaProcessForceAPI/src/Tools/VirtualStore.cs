/*
 * Caches one object per key pair, calling the supplied creator only when the pair is missing and
 * storing its result; Clear empties the cache so later requests create items again.
 */
using System;

namespace CylaLia.ProcessForce.API.Tools
{
    class VirtualStore<T,K>
    {
        public MultiKeyDictionary<T, K, object> store { get; private set; } 
        public VirtualStore()
        {
            store = new MultiKeyDictionary<T, K, object>();
        }

        /// <summary>
        /// Token only reaches the creator and is not part of the key, so a later call with another
        /// Token gets the cached item, and a mismatched R throws InvalidCastException.
        /// </summary>
        public R Get<R>(T Key1, K Key2, Func<T, K, string, R> creator, string Token)
        {
            if (store.ContainsKey(Key1, Key2))
                return (R)store[Key1, Key2];
            else
            {
                R item = creator(Key1, Key2, Token);
                store.Add(Key1, Key2, item);
                return item;
            }
        }

        public void Clear()
        {
            store.Clear();
        }
    }
}
