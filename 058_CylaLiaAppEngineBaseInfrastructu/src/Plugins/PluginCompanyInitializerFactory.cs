/*
 * Registry mapping a plugin identifier to a pair of types, backed by a ConcurrentDictionary so
 * registration and lookup can run on several threads at once.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
    class PluginCompanyInitializerFactory : IPluginCompanyInitializerFactory
    {
        private readonly ConcurrentDictionary<string, Tuple<Type, Type>> _connectionInitializerMap;

        public PluginCompanyInitializerFactory()
        {
            _connectionInitializerMap = new ConcurrentDictionary<string, Tuple<Type, Type>>();
        }

        public void RegisterCompanyInitializer(string pluginIdentifier, Tuple<Type, Type> initializer)
        {
            if (initializer == null)
                return;
            // TryAdd keeps the first registration; a second one for the same identifier is ignored
            // without error.
            _connectionInitializerMap.TryAdd(pluginIdentifier, initializer);
        }

        public Tuple<Type, Type> GetInitializer(string pluginInitializer)
        {
            Tuple<Type, Type> initializerWithSchema;
            if (_connectionInitializerMap.TryGetValue(pluginInitializer, out initializerWithSchema))
                return initializerWithSchema;
            // An unknown identifier yields null rather than an exception.
            return null;
        }

        public string GetInitializerByCompanyType<T>()
        {
            // Matches on the first type of each pair and returns the key of the first match, or
            // null when none matches; if several entries match, enumeration order decides which
            // key comes back.
            return _connectionInitializerMap.FirstOrDefault(p => (p.Value).Item1 == typeof(T)).Key;
        }

        public bool HasDefinition(string pluginID)
        {
            return _connectionInitializerMap.ContainsKey(pluginID);
        }
    }
}
