/*
 * Registers the plugin's services with StructureMap so that each interface resolves to one shared
 * instance per container.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using StructureMap;

namespace CylaLia.AppEngine.Plugins.PDCPlugin
{
    public class PluginRegistry : Registry
    {
        public PluginRegistry() : base()
        {
            For<IBaseService>().Singleton().Use<BaseService>();
            For<IDownloadService>().Singleton().Use<DownloadService>();
        }
    }
}
