/*
 * Pairs a service Type with an object instance, both freely settable.
 */
using System;

namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    internal class ServiceDescriptor
    {
        public Type ServiceType { get; set; }
        public object Instance { get; set; }
    }
}
