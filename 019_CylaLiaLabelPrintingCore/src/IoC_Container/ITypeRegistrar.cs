/*
 * Registration side of the container: it maps an implementation to interface types or registers
 * several implementations at once. Each method returns the registrar, so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    public interface ITypeRegistrar
    {
        ITypeRegistrar RegisterFor(Type implementation, IEnumerable<Type> interfaces);
        ITypeRegistrar RegisterFor(Type implementation, params Type[] interfaces);
        ITypeRegistrar RegisterForAll(IEnumerable<Type> implementations);
        ITypeRegistrar RegisterForAll(params Type[] implementations);
    }
}
