/*
 * Caches one value per key, wrapping the caller's factory in a holder the first time a key is
 * requested. One lock object guards the dictionary in every method.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NLog;
using PostSharp.Extensibility;

namespace CylaLia.BaseLayer.Tools
{
    /// <summary>
    /// Excludes the class's public instance methods from PostSharp logging.
    /// </summary>
    [Log(AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.NonAbstract | MulticastAttributes.Instance | MulticastAttributes.Managed, AttributeExclude = true)]
    public class ThreadSafeInitializatorDictionary<K, R>
    {
        object syncRoot;
        Dictionary<K, Holder<R>> Dictionary;
        public IEnumerable<KeyValuePair<K, R>> GetKeyValuePairs()
        {
            lock (syncRoot)
            {
                // The list is copied under the lock, but Select is lazy, so each GetValue runs
                // when the caller enumerates, after the lock is released.
                return Dictionary.ToList().Select((P) =>
                {
                    return new KeyValuePair<K, R>(P.Key, P.Value.GetValue());
                }
                    );
            }
        }
        public R Get(K key, Func<R> initialziator)
        {
            Holder<R> holder;
            lock (syncRoot)
            {
                // Lookup and Add share one lock, so two callers with the same key cannot both add;
                // the later one gets the stored holder.
                if (Dictionary.TryGetValue(key, out holder))
                    return holder.GetValue();
                else
                {
                    holder = new Holder<R>(initialziator);
                    Dictionary.Add(key, holder);
                }
            }
            // A new holder's GetValue runs outside the lock, so other callers are not blocked
            // meanwhile.
            return holder.GetValue();
        }
        public void Clear()
        {
            lock (syncRoot)
            {
                // Drops every holder, so the next Get for any key stores a new holder built from
                // the factory that call passes.
                Dictionary.Clear();
            }
        }
        public ThreadSafeInitializatorDictionary()
        {
            syncRoot = new object();
            Dictionary = new Dictionary<K, Holder<R>>();
        }
    }
}
