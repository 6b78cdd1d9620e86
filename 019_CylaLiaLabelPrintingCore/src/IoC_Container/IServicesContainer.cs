/*
 * Resolves a service instance from a type, given either generically or as a Type.
 */
using System;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    public interface IServicesContainer
    {
        TService Resolve<TService>();
        object Resolve(Type tService);
    }
}
