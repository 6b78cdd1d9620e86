/*
 * Keeps a two-level lookup in which each first key maps to an inner dictionary keyed by the second
 * key. Get creates that inner dictionary on first use. Get, GetValues and Clear all take the same
 * lock, so the outer map is never changed and read at the same time.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.Tools
{
    public class ThreadSafeInitializatorDictionary<K, S, R>
    {
        private Dictionary<K, ThreadSafeInitializatorDictionary<S, R>> Dictionary = new Dictionary<K, ThreadSafeInitializatorDictionary<S, R>>();
        private object syncRoot = new object();
        public R Get(K key, S key2, Func<R> initialziator)
        {
            lock (syncRoot)
            {
                ThreadSafeInitializatorDictionary<S, R> value;
                if (Dictionary.TryGetValue(key, out value))
                {
                    // The inner Get runs while this lock is still held, so calls for different
                    // first keys wait on each other.
                    return value.Get(key2, initialziator);
                }
                // On a first key seen for the first time, the inner dictionary is added before
                // delegating, so later calls with that key reuse it.
                value = new ThreadSafeInitializatorDictionary<S, R>();
                Dictionary.Add(key, value);
                return value.Get(key2, initialziator);
            }

        }
        public ThreadSafeInitializatorDictionary<S, R> GetValues(K key)
        {
            // Reads under the lock and throws KeyNotFoundException for a first key never
            // passed to Get.
            lock (syncRoot)
                return Dictionary[key];

        }

        public void Clear()
        {
            // Inner dictionaries already returned by GetValues stay usable, but they are no longer
            // reachable through this instance.
            lock (syncRoot)
                Dictionary.Clear();
        }
    }
}
