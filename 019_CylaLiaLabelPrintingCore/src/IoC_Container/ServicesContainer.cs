using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    /// <summary>
    /// Registers implementation types for the interfaces they serve and resolves one shared instance of
    /// each implementation; the last registration for an interface wins.
    /// </summary>
    public class ServicesContainer : IServicesContainer, ITypeRegistrar
    {
        private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, ServiceDescriptor> instances = new Dictionary<Type, ServiceDescriptor>();

        public ITypeRegistrar RegisterFor(Type implementation, IEnumerable<Type> interfaces)
        {
            lock (registrations)
                foreach (var i in interfaces) registrations[i] = implementation;
            return this;
        }

        public ITypeRegistrar RegisterFor(Type implementation, params Type[] interfaces)
        {
            return RegisterFor(implementation, (IEnumerable<Type>)interfaces);
        }

        public ITypeRegistrar RegisterForAll(IEnumerable<Type> implementations)
        {
            foreach (var t in implementations) RegisterFor(t, t.GetInterfaces().Concat(new[] { t }));
            return this;
        }

        public ITypeRegistrar RegisterForAll(params Type[] implementations)
        {
            return RegisterForAll((IEnumerable<Type>)implementations);
        }

        public TService Resolve<TService>()
        {
            return (TService)Resolve(typeof(TService));
        }

        public object Resolve(Type tService)
        {
            lock (registrations)
            {
                if (!registrations.TryGetValue(tService, out var implementation))
                    throw new InvalidOperationException($"No implementation registered for {tService.FullName}");
                if (!instances.TryGetValue(implementation, out var descriptor))
                    instances[implementation] = descriptor = new ServiceDescriptor { ServiceType = implementation, Instance = Activator.CreateInstance(implementation) };
                return descriptor.Instance;
            }
        }
    }
}
