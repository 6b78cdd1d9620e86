/*
 * Registers the printers navigation item with the main navigation region when Prism loads this
 * MEF-exported module, and declares public static lists of string pairs for printers and proxy
 * printers.
 */
using CylaLia.LabelPrinting.Manager.Printers.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Regions;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.Printers
{
    [ModuleExport(typeof(PrintersModule))]
    public class PrintersModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            // MEF fills RegionManager through the Import before Prism calls Initialize. The region
            // then creates a PrintersNavigationItem whenever MainNavigationRegion is shown.
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(PrintersNavigationItem));

        }
    }

    public static class Static
    {
        public static IList<KeyValuePair<string, string>> Printers;
        public static IList<KeyValuePair<string, string>> ProxyPrinters;

        public static void InitializeClient(string url)
        {

        }
    }
}
