/*
 * Registers the Logs navigation item with the main navigation region when the module host
 * initializes it. MEF discovers the class through its export and imports the region manager into
 * the field.
 */
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Logs
{
    [ModuleExport(typeof(LogsModule))]
    public class LogsModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(Views.LogsNavigationItem));
        }
    }
}
