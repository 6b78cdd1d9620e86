using CylaLia.LabelPrinting.Manager.ServerInfo.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.ServerInfo
{
    /// <summary>
    /// The server information module, as the other parts' modules: Prism finds it through MEF (ModuleExport) and its
    /// Initialize registers the navigation item, which opens ServerInfoView.
    /// </summary>
    [ModuleExport(typeof(ServerInfoModule))]
    public class ServerInfoModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(ServerInfoNavigationItem));
        }
    }
}
