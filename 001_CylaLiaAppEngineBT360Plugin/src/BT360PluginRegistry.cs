/*
 * Maps each of the plugin's four service interfaces to its concrete class in StructureMap, so
 * resolving IActionService yields ActionService.
 */
namespace CylaLia.AppEngine.BT360Plugin
{
    using global::CylaLia.AppEngine.BT360Plugin.Services;
    using StructureMap;

    public class BT360PluginRegistry : Registry
    {
        public BT360PluginRegistry()
        {
            this.For<IOverviewService>().Use<OverviewService>();
            this.For<IBatchService>().Use<BatchService>();
            this.For<IActionService>().Use<ActionService>();
            this.For<ICleanUpService>().Use<CleanUpService>();
        }
    }
}
