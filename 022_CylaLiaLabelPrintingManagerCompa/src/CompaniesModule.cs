/*
 * Prism module found through MEF export. When Prism initializes it, it assigns a new SAPService to
 * the Service field and adds the companies navigation tab to the main navigation region. The tab
 * then handles navigation to the companies content view.
 */
using CylaLia.LabelPrinting.Manager.Companies.Services;
using CylaLia.LabelPrinting.Manager.Companies.Views;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.Companies
{
    [ModuleExport(typeof(CompaniesModule))]
    public class CompaniesModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        [Import]
        public ISAPService Service;

        public void Initialize()
        {
            Service = new SAPService();

            // Registering by type lets the region create the view when it is shown, so the view's
            // MEF imports are filled at that point.
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(CompaniesNavigationItem));
        }
    }
}
