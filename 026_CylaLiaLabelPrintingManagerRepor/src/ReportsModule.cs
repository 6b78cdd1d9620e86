/*
 * Prism module found through its MEF export. When Prism calls Initialize, it uses the imported
 * region manager to add the reports navigation item to the main navigation region.
 */
using CylaLia.LabelPrinting.Manager.Reports.Views;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace CylaLia.LabelPrinting.Manager.Reports
{
    [ModuleExport(typeof(ReportsModule))]
    public class ReportsModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            // Only the view type is registered here; the region builds the item itself when it is
            // shown.
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(ReportsNavigationItem));
        }
    }
}
