/*
 * Tests the printer types screen's Delete against the service database. Each test seeds rows by
 * SQL, points the profile at that database, and builds the list view model through Screen, whose
 * confirmation is always answered yes and whose info panel messages are collected. Wait polls
 * until the screen's asynchronous load or delete is visible, and Count reads the stored rows. In
 * finally, the profile is restored before the seeded rows are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.PrinterTypes.Models;
using CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Services.Tests
{
    /// <summary>
    /// The printer types screen's Delete (082), confirmed in its popup, on a type listed from the service database.
    /// </summary>
    public class PrinterTypeDeleteTests
    {
        [Fact]
        public void PrinterType_WithALinkedPrinter_StaysListedAndTheFailureIsShown()
        {
            // "PT" plus eight upper-case hex digits, unique per run, so rows left by another run
            // cannot match.
            string code = "PT" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERTYPES\" (\"PRINTERTYPECODE\", \"PRINTERTYPENAME\", \"PRINTERDRIVERNAME\") VALUES (@p0, 'Gateway', 'ProxyDriver.dll')", code);
            // The printer reuses the code as its own code and names it in PRINTERTYPE, linking it
            // to the seeded type.
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERS\" (\"PRINTERCODE\", \"PRINTERNAME\", \"PRINTERTYPE\") VALUES (@p0, 'Dock printer', @p0)", code);
            Action restore = ServiceDatabase.Profile();
            try
            {
                // Loads the language file so the expected messages below can be looked up.
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var messages = new List<string>();
                var list = Screen(messages);
                Assert.True(Wait(() => list.PrinterTypes.Any(t => t.PrinterTypeCode == code)));
                var row = list.PrinterTypes.Single(t => t.PrinterTypeCode == code);

                list.DeleteCommand.Execute(row);

                // Waits for the first message, then gives the screen 300 ms more, so that a second
                // message would still be caught and fail the exact match below.
                Assert.True(Wait(() => { lock (messages) return messages.Count > 0; }));
                Thread.Sleep(300);
                // Passes only if exactly one message came, and it is the failure text.
                lock (messages) Assert.Equal(new[] { SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CannotDeletePrinterTypeObject") }, messages);
                Assert.Contains(row, list.PrinterTypes);
                // The type is still stored: one row, not zero.
                Assert.Equal(1L, Count(code));
            }
            finally
            {
                restore();
                // The printer is removed first, reversing the seeding order.
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERS\" WHERE \"PRINTERCODE\" = @p0", code);
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0", code);
            }
        }

        [Fact]
        public void PrinterType_Listed_IsDeletedFromTheServiceDatabase()
        {
            string code = "PT" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            ServiceDatabase.Create();
            ServiceDatabase.Sql(ServiceDatabase.Schema, "INSERT INTO \"CT_LP_PRINTERTYPES\" (\"PRINTERTYPECODE\", \"PRINTERTYPENAME\", \"PRINTERDRIVERNAME\") VALUES (@p0, 'Gateway', 'ProxyDriver.dll')", code);
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
                var messages = new List<string>();
                var list = Screen(messages);
                Assert.True(Wait(() => list.PrinterTypes.Any(t => t.PrinterTypeCode == code)));
                var row = list.PrinterTypes.Single(t => t.PrinterTypeCode == code);

                list.DeleteCommand.Execute(row);

                // Both the stored row and the listed row must be gone before the success message
                // is checked.
                Assert.True(Wait(() => Count(code) == 0 && !list.PrinterTypes.Contains(row)));
                lock (messages) Assert.Equal(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ObjectsDeletedSuccess"), messages.Single());
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0", code);
            }
        }

        /// <summary>The list screen with its messages collected and its delete popup answered "yes".</summary>
        private static PrinterTypesViewModel Screen(List<string> messages)
        {
            var events = new EventAggregator();
            // The screen posts messages from its asynchronous work, so every add and read of the
            // list is locked.
            events.GetEvent<InfoPanelEvent>().Subscribe(m => { lock (messages) messages.Add(m.Message); });
            // The database service gets its own aggregator, so only the screen's events are
            // collected.
            var list = new PrinterTypesViewModel(new DatabaseService(new EventAggregator()), new RegionManager(), events, new PrinterTypesService());
            // Stands in for the popup: it sets Confirmed and runs the callback, as the popup does
            // when it closes.
            list.ConfirmationRequest.Raised += (s, e) =>
            {
                ((IConfirmation)e.Context).Confirmed = true;
                e.Callback();
            };
            return list;
        }

        /// <summary>
        /// Converts the scalar count to long so it can be compared with 1L.
        /// </summary>
        private static long Count(string code) => Convert.ToInt64(ServiceDatabase.Sql(ServiceDatabase.Schema,
            "SELECT count(*) FROM \"CT_LP_PRINTERTYPES\" WHERE \"PRINTERTYPECODE\" = @p0", code));

        /// <summary>The screen loads and deletes asynchronously and posts its results: waits up to ten seconds.</summary>
        private static bool Wait(Func<bool> done)
        {
            // At most 100 polls 100 ms apart.
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
            // Checks once more, so a condition met during the last sleep still counts.
            return done();
        }
    }
}
