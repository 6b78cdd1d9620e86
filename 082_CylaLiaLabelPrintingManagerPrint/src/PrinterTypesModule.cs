/*
 * Prism module found through MEF. When initialized, it places the printer-types navigation item
 * into the main navigation region, using the region manager that MEF injects into the public
 * field.
 */
#region

using CylaLia.LabelPrinting.Manager.PrinterTypes.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;

#endregion

namespace CylaLia.LabelPrinting.Manager.PrinterTypes
{
    [ModuleExport(typeof(PrinterTypesModule))]
    public class PrinterTypesModule : IModule
    {
        [Import]
        public IRegionManager RegionManager;

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion("MainNavigationRegion", typeof(PrinterTypesNavigationItem));
        }
    }
}
