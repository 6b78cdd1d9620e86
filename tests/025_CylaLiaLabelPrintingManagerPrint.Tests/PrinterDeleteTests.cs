/*
 * Deletes a printer from the printers screen and checks that its parameter and template rows go
 * with it. The test seeds one printer with one parameter row and one template row in the service
 * database, all under a fresh code. It then wires the Prism MEF parts and the printers view model
 * into a container and navigates to the screen. It waits for the printer to be listed and answers
 * the confirmation popup with yes. Finally it checks the success message, the empty tables for
 * that code and the row's removal from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Printers.Models;
using CylaLia.LabelPrinting.Manager.Printers.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Printers.Tests
{
    /// <summary>
    /// The printers screen's Delete (DeleteCommand with the printer, confirmed in its popup) on a printer listed from
    /// the service database, whose templates (CT_LP_REPORTREPRESENTATION) go with it.
    /// </summary>
    public class PrinterDeleteTests
    {
        [Fact]
        public void Printer_Listed_IsDeletedWithItsTemplatesAndTheSuccessIsShown()
        {
            // A fresh code keeps the rows apart from other data in the shared schema: "D" plus the
            // first 8 hex digits of a new GUID, upper-cased, gives a 9-character code such as
            // "D3F09A1BC".
            string printer = "D" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"PRINTERTYPE\", \"ISENABLED\", \"TYPE\") VALUES (@p0, 'Zebra', 'ZPL', true, 'L')", printer);
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERPARAMETERS\" (\"PRINTERCODE\", \"PRINTERTYPE\", \"PARAMETERNAME\", \"NVARCHARVALUE\") VALUES (@p0, 'ZPL', 'PrinterName', 'Zebra')", printer);
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_REPORTREPRESENTATION\" (\"PRINTERCODE\", \"TEMPLATECODE\", \"FILENAME\") VALUES (@p0, 'BOX', 'box.rpt')", printer);
            // The returned action puts the previous profile back, so it runs in the finally block
            // whatever the outcome.
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(LicenseService), typeof(PrinterService), typeof(PrintersViewModel),
                    typeof(PrinterPropertiesTests.PrintersView)));
                // The container exports itself, so parts whose constructor takes a
                // CompositionContainer, such as MefServiceLocatorAdapter, can be composed from it.
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                // Code that resolves through the static ServiceLocator then reaches this
                // container.
                ServiceLocator.SetLocatorProvider(() => locator);
                var messages = new List<string>();
                // The subscription handler and the test's checks share this list, so every read
                // and write takes its lock.
                container.GetExportedValue<IEventAggregator>().GetEvent<InfoPanelEvent>().Subscribe(m => { lock (messages) messages.Add(m.Message); });
                var regionManager = container.GetExportedValue<IRegionManager>();
                // The region has to be registered under this name before RequestNavigate can place
                // the view in it.
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });
                regionManager.RequestNavigate("MainContentRegion", new Uri("PrintersView", UriKind.Relative));
                var printers = container.GetExportedValue<PrintersViewModel>();
                // The listing arrives asynchronously, so the test polls for up to 100 × 100 ms =
                // 10 s.
                for (int i = 0; i < 100 && !printers.Printers.Any(p => p.PrinterCode == printer); i++) Thread.Sleep(100);
                var row = printers.Printers.Single(p => p.PrinterCode == printer);
                // Setting Confirmed and invoking the callback does what the popup's view does when
                // the user accepts, which lets the delete go ahead.
                printers.ConfirmationRequest.Raised += (s, e) =>
                {
                    ((IConfirmation)e.Context).Confirmed = true;
                    e.Callback();
                };
                // Both texts come from the loaded language file, so they match what the screen
                // posts.
                var failed = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CannotDeleteThisObject");
                var deleted = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ObjectsDeletedSuccess");

                printers.DeleteCommand.Execute(row);

                // The test stops waiting as soon as either outcome is posted, or after 10 s.
                for (int i = 0; i < 100; i++) { lock (messages) if (messages.Contains(failed) || messages.Contains(deleted)) break; Thread.Sleep(100); }
                // Removal from the list can come after the message, so the test gives it up to 5 s
                // more.
                for (int i = 0; i < 50 && printers.Printers.Contains(row); i++) Thread.Sleep(100);
                lock (messages) Assert.Contains(deleted, messages);
                lock (messages) Assert.DoesNotContain(failed, messages);
                Assert.Equal(0L, Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", printer)));
                Assert.Equal(0L, Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_PRINTERPARAMETERS\" WHERE \"PRINTERCODE\" = @p0", printer)));
                Assert.Equal(0L, Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT count(*) FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"PRINTERCODE\" = @p0", printer)));
                Assert.DoesNotContain(row, printers.Printers);
            }
            finally
            {
                restore();
                // These deletes remove whatever a failed delete left behind: the template and
                // parameter rows first, then the printer row.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REPORTREPRESENTATION\" WHERE \"PRINTERCODE\" = @p0", printer);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERPARAMETERS\" WHERE \"PRINTERCODE\" = @p0", printer);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", printer);
            }
        }
    }
}
