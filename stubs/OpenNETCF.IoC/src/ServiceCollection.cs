// Stand-in for OpenNETCF.IoC.ServiceCollection: one instance per registered type
// (RootWorkItem.Services), used by the client and by the server libraries as a service locator.
using System;
using System.Collections.Generic;

namespace OpenNETCF.IoC
{
    public class ServiceCollection
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly object _sync = new object();

        public void Add<TService>(TService serviceInstance)
        {
            Add(typeof(TService), serviceInstance);
        }

        public void Add(Type serviceType, object serviceInstance)
        {
            if (serviceInstance == null) throw new ArgumentNullException("serviceInstance");
            lock (_sync)
            {
                if (_services.ContainsKey(serviceType))
                    throw new ArgumentException(string.Format("A service of type {0} is already registered", serviceType.FullName));
                _services.Add(serviceType, serviceInstance);
            }
        }

        public TService AddNew<TService>() where TService : class
        {
            return AddNew<TService, TService>();
        }

        public TService AddNew<TService, TRegisterAs>() where TService : class, TRegisterAs
        {
            var instance = (TService)ObjectFactory.Create(typeof(TService));
            Add(typeof(TRegisterAs), instance);
            return instance;
        }

        public TService Get<TService>() where TService : class
        {
            return Get(typeof(TService)) as TService;
        }

        public object Get(Type serviceType)
        {
            lock (_sync)
            {
                object instance;
                return _services.TryGetValue(serviceType, out instance) ? instance : null;
            }
        }

        public TService GetOrCreate<TService>() where TService : class
        {
            return (TService)GetOrCreate(typeof(TService));
        }

        public TService GetOrAdd<TService>() where TService : class
        {
            return GetOrCreate<TService>();
        }

        internal object GetOrCreate(Type serviceType)
        {
            // Built outside the lock, so a constructor may itself use the container from any thread;
            // when two callers race, the first registered instance wins.
            var instance = Get(serviceType);
            if (instance != null) return instance;
            var created = ObjectFactory.Create(serviceType);
            lock (_sync)
            {
                instance = Get(serviceType);
                if (instance != null) return instance;
                _services.Add(serviceType, created);
                return created;
            }
        }

        public bool Contains<TService>()
        {
            lock (_sync) return _services.ContainsKey(typeof(TService));
        }

        public void Remove<TService>()
        {
            lock (_sync) _services.Remove(typeof(TService));
        }
    }
}
