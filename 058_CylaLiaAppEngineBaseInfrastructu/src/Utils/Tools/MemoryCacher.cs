using System;
using System.Runtime.Caching;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    class MemoryCacher
    {
        private readonly MemoryCache _memoryCache;
        private readonly CacheItemPolicy _cacheItemPolicy;

        public MemoryCacher()
        {
            _memoryCache = new MemoryCache("AppEngine");
            // One policy is shared by all entries: absolute expiry 60000 ms (one minute) after
            // this instance was constructed.
            _cacheItemPolicy = new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMilliseconds(60000) };
        }

        internal T GetValue<T>(string key)
        {
            // A missing key returns null, and the cast then throws NullReferenceException when T
            // is a value type.
            return (T)_memoryCache.Get(key);
        }

        internal void Add<T>(string key, T value)
        {
            // Add leaves an existing entry unchanged, while Update replaces it.
            _memoryCache.Add(key, value, _cacheItemPolicy);
        }

        internal void Update<T>(string key, T value)
        {
           _memoryCache.Set(key,value,_cacheItemPolicy);
        }

        internal void Delete(string key)
        {
            if (_memoryCache.Contains(key))
                _memoryCache.Remove(key);
        }
    }
}
