/*
 * Holds one settable IServicesContainer reference, null until something assigns it.
 */
namespace CylaLia.LabelPrinting.Core.IoC_Container
{
    public class Service
    {
        public IServicesContainer Services { get; set; }
    }
}
