/*
 * Exported to Prism through MEF as a module; on initialization it adds the requests navigation
 * item to the main navigation region.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CylaLia.LabelPrinting.Manager.Requests.Views;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
namespace CylaLia.LabelPrinting.Manager.Requests
{
    [ModuleExport(typeof(RequestsModule))]
    public class RequestsModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;
        public void Initialize()
        {
            // Registering by type leaves creation of the view to the region, not to this method.
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(RequestsNavigationItem));
        }
    }
}
