// Stand-in for OpenNETCF.IoC's object builder: constructs a type through its [InjectionConstructor]
// (any visibility), else its public parameterless constructor, else its public constructor with the
// most parameters, each parameter taken from RootWorkItem.Services (created there when absent).
using System;
using System.Linq;
using System.Reflection;

namespace OpenNETCF.IoC
{
    internal static class ObjectFactory
    {
        public static object Create(Type type)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var ctors = type.GetConstructors(all);
            var ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? ctors.FirstOrDefault(c => c.IsPublic && c.GetParameters().Length == 0)
                ?? ctors.Where(c => c.IsPublic).OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null)
                throw new MissingMethodException(string.Format("No constructor of {0} can be used for injection", type.FullName));

            var args = ctor.GetParameters()
                .Select(p => RootWorkItem.Services.GetOrCreate(p.ParameterType))
                .ToArray();
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }
    }
}
