/*
 * Entry points that produce the starting collection of candidate implementation types, taken from
 * an assembly or from explicit types. Every path ends in FromThese(IEnumerable<Type>), which keeps
 * only concrete classes. The ServicesFilters extensions can then narrow the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    public static class ServicesImplementation
    {
        /// <summary>
        /// GetTypes returns every type in the assembly, non-public and nested ones included, and
        /// throws ReflectionTypeLoadException if some type cannot be loaded.
        /// </summary>
        public static IServicesImplementationCollection FromAssembly(Assembly asm)
        {
            return FromThese(asm.GetTypes());
        }
        public static IServicesImplementationCollection FromAssemblyContaining(Type type)
        {
            return FromAssembly(type.Assembly);
        }
        public static IServicesImplementationCollection FromAssemblyContaining<TType>()
        {
            return FromAssembly(typeof(TType).Assembly);
        }
        /// <summary>
        /// IsClass &amp;&amp; !IsAbstract drops interfaces, structs, enums, abstract classes and
        /// static classes, since static classes are abstract in metadata.
        /// </summary>
        public static IServicesImplementationCollection FromThese(IEnumerable<Type> types)
        {
            return new ServicesImplementationCollection()
            {
                Actual = types.Where(x => x.IsClass && !x.IsAbstract)
            };
        }
        public static IServicesImplementationCollection FromThese(params Type[] types)
        {
            return FromThese((IEnumerable<Type>)types);
        }
    }
}
