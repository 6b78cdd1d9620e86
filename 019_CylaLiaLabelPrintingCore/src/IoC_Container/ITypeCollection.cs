using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    /// <summary>
    /// A sequence of types to register.
    /// </summary>
    public interface ITypeCollection : IEnumerable<Type>
    {
    }

    /// <summary>
    /// The implementation types found for registration; ServicesFilters narrows them.
    /// </summary>
    public interface IServicesImplementationCollection : ITypeCollection
    {
    }
}
