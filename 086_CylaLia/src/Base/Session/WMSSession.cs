/*
 * Untyped per-session store whose keys are upper-cased under the invariant culture, so keys that
 * differ only in case match; Get casts the stored object to the requested type.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace CylaLia.Base.Session
{
    public class WMSSession
    {
        private Dictionary<string, object> _container = new Dictionary<string, object>();       

        public T Get<T>(string key)
        {
            // A null key throws here.
            key = key.ToUpperInvariant();
            // A missing key gives default(T), for example null for classes or 0 for int; a stored
            // value of an incompatible type throws InvalidCastException.
            if (_container.ContainsKey(key))
                return (T)_container[key];            
            return default(T);            
        }

        public void Set<T>(string key,T value)
        {
            key = key.ToUpperInvariant();
            _container[key] = value;
        }

        public void Remove(string key)
        {
            key = key.ToUpperInvariant();
            if (_container.ContainsKey(key))
            {
                _container.Remove(key);
            }
        }

        public void Clear()
        {
            _container.Clear();
        }
    }
}
