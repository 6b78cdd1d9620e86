/*
 * StructureMap registry that resolves the extended metadata service interface to its one concrete
 * implementation.
 */
using CylaLia.AppEngine.PFI.Api.Services;
using StructureMap;

namespace CylaLia.AppEngine.PFI.AppStart
{
    public class DIRegistry : Registry
    {
        public DIRegistry()
        {
            For<IExtendedMetadataService>().Use<ExtendedMetadataService>();
        }
    }
}
