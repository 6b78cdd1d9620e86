using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.PrinterTypes.Models;
using CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Services.Tests
{
    /// <summary>
    /// A printer type added (082): the printer types screen's Add opens the edit screen, whose fields are set as
    /// EditPrinterTypeView binds them (the driver as its browse sets it: the CT Gateway proxy driver of the Drivers
    /// folder) and whose Update stores the type through DatabaseService; Cancel goes back to the list, whose Edit of
    /// the type opens the edit screen with the type read from the service database.
    /// </summary>
    public class PrinterTypeEditTests
    {
        [Fact]
        public void PrinterType_AddedOnTheEditScreen_IsStoredWithItsName()
        {
            // A code unique to this run, "PT" plus 8 hex digits, finds the stored type and deletes
            // only it at the end.
            string code = "PT" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            string bin = Path.GetDirectoryName(typeof(DriverManager).Assembly.Location);
            // The driver field names a file in the Drivers folder beside the assemblies;
            // ProxyDriver.dll is copied there, overwriting any earlier copy.
            Directory.CreateDirectory(Path.Combine(bin, "Drivers"));
            File.Copy(Path.Combine(bin, "ProxyDriver.dll"), Path.Combine(bin, "Drivers", "ProxyDriver.dll"), true);
            ServiceDatabase.Create();
            // Profile returns the action that undoes its change; it runs in finally, before the
            // cleanup delete.
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(PrinterTypesViewModel), typeof(EditPrinterTypeViewModel), typeof(PrinterTypesService),
                    typeof(PrinterTypesView), typeof(EditPrinterTypeView)));
                // The container exports itself, so parts importing a CompositionContainer get this
                // one.
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                // Anything resolving through ServiceLocator.Current gets this container from here
                // on.
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                // The region is registered by hand. Being single-active, it has exactly one active
                // view, the screen navigated to last.
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                var region = regionManager.Regions["MainContentRegion"];
                regionManager.RequestNavigate("MainContentRegion", new Uri("PrinterTypesView", UriKind.Relative));
                var list = container.GetExportedValue<PrinterTypesViewModel>();
                list.AddCommand.Execute(null);
                var edit = Assert.IsType<EditPrinterTypeView>(region.ActiveViews.Single()).DataContext;

                edit.PrinterTypeBM.TDT.PrinterTypeCode = code;
                edit.PrinterTypeBM.TDT.PrinterTypeName = "Gateway";
                edit.PrinterTypeBM.TDT.PrinterDriverName = "ProxyDriver.dll";
                edit.ExecuteCommand.Execute(edit.PrinterTypeBM);
                // saved once the form is cleared for the next type (the save's last step)
                for (int i = 0; i < 100 && edit.PrinterTypeBM.TDT.PrinterTypeCode != null; i++) Thread.Sleep(100);
                edit.CancelCommand.Execute(null);
                // Single throws unless the type was stored exactly once.
                list.EditCommand.Execute(list.PrinterTypes.Single(t => t.PrinterTypeCode == code));

                var stored = Assert.IsType<EditPrinterTypeView>(region.ActiveViews.Single()).DataContext;
                Assert.Equal("Gateway", stored.PrinterTypeBM.TDT.PrinterTypeName);
            }
            finally
            {
                restore();
                // The type is deleted by its code whether the test passed or failed.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0", code);
            }
        }

        [Export("PrinterTypesView")]
        public class PrinterTypesView : TemplateEditNavigationTests.ViewOf<PrinterTypesViewModel>
        {
            [ImportingConstructor] public PrinterTypesView(PrinterTypesViewModel viewModel) : base(viewModel) { }
        }

        /// <summary>
        /// NonShared gives each navigation a new view and view model, so the Edit after Cancel
        /// shows the type as read back from the database.
        /// </summary>
        [Export("EditPrinterTypeView"), PartCreationPolicy(CreationPolicy.NonShared)]
        public class EditPrinterTypeView : TemplateEditNavigationTests.ViewOf<EditPrinterTypeViewModel>
        {
            [ImportingConstructor] public EditPrinterTypeView(EditPrinterTypeViewModel viewModel) : base(viewModel) { }
        }
    }
}
