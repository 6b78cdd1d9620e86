using CylaLia.AppEngine.BulkChangePlugin;
using CylaLia.AppEngine.BulkChangePlugin.Services;
using StructureMap;

namespace CylaLia.AppEngine.BulkChangePlugin
{
    /// <summary>
    /// Base.Dependency is based on the StructureMap, Please use this class to register all Dependency for the plugin
    /// </summary>
    public class BulkChangePluginRegistry : Registry
    {
        public BulkChangePluginRegistry()
        {
            // Each request for the interface gets a new instance of the mapped class under
            // StructureMap's default lifecycle.
            For<IBOMService>().Use<BOMService>();
            For<IBulkChangeService>().Use<BulkChangeService>();
        }
    }
}
