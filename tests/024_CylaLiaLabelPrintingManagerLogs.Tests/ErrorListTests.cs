using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using CylaLia.LabelPrinting.Manager.Logs.Models;
using CylaLia.LabelPrinting.Manager.Logs.ViewModels;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.PubSubEvents;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Logs.Tests
{
    /// <summary>
    /// The logs screen's error list (RefreshExecute, which LogsView runs when it gets its view model): the errors of
    /// the newest log files in the log folder, each entry a dated header line, its message and a blank line.
    /// </summary>
    [Collection("Log folder")]
    public class ErrorListTests
    {
        [Fact]
        public void AnEntryOfThisDecadeAtTheEndOfTheLog_IsListed()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Logs");
            string log = Path.Combine(folder, "CTLP.errors-" + Guid.NewGuid().ToString("N") + ".log");
            bool hadFolder = Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            try
            {
                // The last entry ends the file without a blank line after it.
                File.WriteAllText(log, "2024-05-02 10:11:12.1234 | Printing failed\nMessage: Printer offline");
                var container = new CompositionContainer(new TypeCatalog(typeof(EventAggregator), typeof(DatabaseService), typeof(LogsService), typeof(LogsViewModel)));
                var logs = container.GetExportedValue<LogsViewModel>();

                logs.RefreshExecute();

                for (int i = 0; i < 100 && !logs.ErrorLogs.ToList().Any(e => e.ErrorInstance.Message == "Printer offline"); i++) Thread.Sleep(100);
                var entry = Assert.Single(logs.ErrorLogs.ToList(), e => e.ErrorInstance.Message == "Printer offline");
                Assert.Equal(new DateTime(2024, 5, 2, 10, 11, 12), entry.ErrorInstance.Date);
                Assert.Equal("Printing failed", entry.ErrorInstance.Title.Trim());
            }
            finally
            {
                File.Delete(log);
                if (!hadFolder && !Directory.EnumerateFileSystemEntries(folder).Any()) Directory.Delete(folder);
            }
        }
    }
}
