/*
 * Registers the templates navigation tab with the main navigation region when the module
 * initializes. MEF fills the imported RegionManager field, and Initialize then uses it.
 */
using CylaLia.LabelPrinting.Manager.Templates.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Templates
{
    [ModuleExport(typeof(TemplatesModule))]
    public class TemplatesModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(TemplatesNavigationItem));
        }
    }
}
