/*
 * StructureMap registry that binds the plugin's BOM and bulk-change service interfaces to their
 * concrete implementations.
 */
using CylaLia.AppEngine.BulkChangePlugin.Services;
using StructureMap;

namespace CylaLia.AppEngine.BulkChangePlugin.AppStart
{
    public class Registry : StructureMap.Registry
    {
        public Registry()
        {
            For<IBOMService>().Use<BOMService>();
            For<IBulkChangeService>().Use<BulkChangeService>();
        }
    }
}
