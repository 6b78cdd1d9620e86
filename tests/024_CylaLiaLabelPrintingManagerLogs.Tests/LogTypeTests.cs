using System;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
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
    /// The logs screen's log type as LogsView binds it (LogType): choosing the manager's log shows the manager's log
    /// file of the selected day (CTLPM.yyyy.MM.dd.log in the log folder) instead of the service's (CTLP.…), which the
    /// screen shows first.
    /// </summary>
    [Collection("Log folder")]
    public class LogTypeTests
    {
        [Fact]
        public void ManagerLogType_ShowsTheManagersLogOfTheDay()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Logs");
            // Invariant culture keeps the day's part of the file name in yyyy.MM.dd digits,
            // whatever the machine's culture.
            string day = DateTime.Today.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
            string service = Path.Combine(folder, "CTLP." + day + ".log"), manager = Path.Combine(folder, "CTLPM." + day + ".log");
            bool hadFolder = Directory.Exists(folder);
            // Today's real logs in the machine-wide log folder are saved here and written back in
            // finally, since the test overwrites them.
            string savedService = File.Exists(service) ? File.ReadAllText(service) : null;
            string savedManager = File.Exists(manager) ? File.ReadAllText(manager) : null;
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(service, "service started\n");
                File.WriteAllText(manager, "manager started\nmanager stopped\n");
                var container = new CompositionContainer(new TypeCatalog(typeof(EventAggregator), typeof(DatabaseService), typeof(LogsService), typeof(LogsViewModel)));
                var logs = container.GetExportedValue<LogsViewModel>();

                logs.LogType = LogTypesEnum.Manager;

                var expected = new[] { "manager started", "manager stopped" };
                // The lines load asynchronously after LogType changes. The loop polls up to 100 ×
                // 100 ms = 10 s before the final assert.
                for (int i = 0; i < 100 && !logs.LogLines.SequenceEqual(expected); i++) Thread.Sleep(100);
                Assert.Equal(expected, logs.LogLines);
            }
            finally
            {
                if (savedService == null) File.Delete(service); else File.WriteAllText(service, savedService);
                if (savedManager == null) File.Delete(manager); else File.WriteAllText(manager, savedManager);
                // The folder is removed only if this test created it; by then its files are
                // deleted, so it is empty.
                if (!hadFolder) Directory.Delete(folder);
            }
        }
    }
}
