/*
 * Wraps an instance-owned MemoryCache named "AppEngine" whose entries expire one minute after
 * their last write. Add leaves an existing key untouched, while Update overwrites or creates it.
 * GetValue yields null for missing or expired keys, so its cast throws when T is a non-nullable
 * value type.
 */
using System;
using System.Runtime.Caching;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    class MemoryCacher
    {
        private readonly MemoryCache _memoryCache;

        public MemoryCacher()
        {
            _memoryCache = new MemoryCache("AppEngine");
        }

        internal T GetValue<T>(string key)
        {
            return (T)_memoryCache.Get(key);
        }

        internal void Add<T>(string key, T value)
        {
            _memoryCache.Add(key, value, CreatePolicy());
        }

        internal void Update<T>(string key, T value)
        {
           _memoryCache.Set(key,value,CreatePolicy());
        }

        internal void Delete(string key)
        {
            if (_memoryCache.Contains(key))
                _memoryCache.Remove(key);
        }

        // Each entry gets an absolute expiry 60000 ms (one minute) after it is added or
        // updated.
        private CacheItemPolicy CreatePolicy()
        {
            return new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMilliseconds(60000) };
        }
    }
}
