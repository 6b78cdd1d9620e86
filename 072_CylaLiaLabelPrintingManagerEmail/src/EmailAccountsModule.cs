/*
 * Prism module exported through MEF. On initialization it registers the email-accounts navigation
 * tab with the main navigation region, so the tab appears there.
 */
using CylaLia.LabelPrinting.Manager.EmailAccounts.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts
{
    [ModuleExport(typeof(EmailAccountsModule))]
    public class EmailAccountsModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            this.RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(EmailAccountsNavigationItem));
        }
    }
}
