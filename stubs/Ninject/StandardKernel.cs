// Stand-in for Ninject's kernel: Bind<T>().ToSelf()/To<TImpl>() with InSingletonScope(), and Get<T>(), which
// builds a type through its constructor with the most parameters, each resolved from the kernel (IKernel is the
// kernel itself). An unbound concrete type is built the same way, anew on each Get, as Ninject does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IKernel
    {
        T Get<T>();
        object Get(Type service);
    }

    public interface IBindingWhenInNamedWithOrOnSyntax<T>
    {
        void InSingletonScope();
        void InTransientScope();
    }

    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();
        IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T;
    }

    public class StandardKernel : IKernel, IDisposable
    {
        private class Binding
        {
            internal Type Implementation;
            internal bool Singleton;
            internal object Instance;
        }

        private sealed class Binding<T> : Binding, IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
        {
            internal Binding() { Implementation = typeof(T); }

            public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf() => this;

            public IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T
            {
                Implementation = typeof(TImplementation);
                return this;
            }

            public void InSingletonScope() => Singleton = true;
            public void InTransientScope() => Singleton = false;
        }

        private readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
        private readonly object sync = new object();

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding<T>();
            lock (sync) bindings[typeof(T)] = binding;
            return binding;
        }

        public T Get<T>() => (T)Get(typeof(T));

        public object Get(Type service)
        {
            if (service == typeof(IKernel) || service == typeof(StandardKernel)) return this;
            Binding binding;
            lock (sync) bindings.TryGetValue(service, out binding);
            if (binding == null)
            {
                if (service.IsAbstract || service.IsInterface)
                    throw new InvalidOperationException("No binding for " + service.FullName);
                return Create(service);
            }
            if (!binding.Singleton) return Create(binding.Implementation);
            lock (sync)
            {
                if (binding.Instance == null) binding.Instance = Create(binding.Implementation);
                return binding.Instance;
            }
        }

        private object Create(Type type)
        {
            // Ninject also weighs [Inject] and whether parameters can be resolved; here the
            // longest constructor wins.
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Get(p.ParameterType)).ToArray());
        }

        /// <summary>
        /// This disposes nothing, while Ninject's kernel disposes the singletons it holds.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
