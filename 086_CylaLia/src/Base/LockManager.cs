/*
 * Hands out one shared lock object per server and database pair, so callers locking on the same
 * pair wait for each other while different pairs proceed independently.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.Base
{
    public class LockManager
    {
        private ConcurrentDictionary<KeyValuePair<string, string>, object> _lockDictionary = new ConcurrentDictionary<KeyValuePair<string, string>, object>();
        public object GetLockObject(string serverName, string databaseName)
        {
            object obj;
            var key = new KeyValuePair<string, string>(serverName, databaseName);
            if (!_lockDictionary.TryGetValue(key, out obj))
            {
                obj = new object();
                // GetOrAdd returns whichever object won a concurrent insert, so two racing callers
                // for a new pair still receive the same lock.
                obj = _lockDictionary.GetOrAdd(key, obj);
            }
            return obj;
        }

    }
}
