using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.Scanner.USBKeyboardEmulation;
using Xunit;

namespace CylaLia.PDC.Tests
{
    /// <summary>
    /// The terminal's jobs as its start joins them (MainWindow_Loaded's configuration, App's scanner, MainWindow_Loaded's
    /// model, the employee panel's tiles), on the host and company PdcTerminalTests' constructor prepares.
    /// </summary>
    public partial class PdcTerminalTests
    {
        /// <summary>
        /// The settings' OK (Configuration.SaveSettings: Save) writes the edited configuration, its password encrypted, to
        /// the file MainWindow.LoadConfiguration reads; at the next start the configuration read back from it (as
        /// LoadConfiguration reads it: DeSerialize, DecryptPassword; MainWindow, a WPF window, Mono cannot load) is
        /// applied (ApplySettings: the client of the saved address, the AppEngine taken as new) and the terminal's client
        /// signs in with the saved company, user and password (its re-login from the configuration) and reads the company's
        /// database, as the connect does. (The connect itself, InternalConnect, names the WPF window, so Mono cannot run
        /// it: "Connect at start" is saved but not set here.) The AES key of the saved password is withheld
        /// (BaseModel.____ is a placeholder AES refuses), so the test gives that field a key of its own in its process and
        /// puts the placeholder back.
        /// </summary>
        [Fact]
        public void SettingsSavedAreReadAndSignInAtTheNextStart()
        {
            var company = BaseModel.AppEngineClient.Commands.GetAllCompanies(PluginHostFixture.UserName, PluginHostFixture.Password).Result.Single(c => c.SchemaName == host.CompanyDB);
            var path = (string)typeof(Configuration).GetProperty("LocalPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var created = new[] { Path.GetDirectoryName(Path.GetDirectoryName(path)), Path.GetDirectoryName(path) }.Where(d => !Directory.Exists(d)).ToList();
            var before = File.Exists(path) ? File.ReadAllBytes(path) : null;
            var key = typeof(BaseModel).GetField("____", BindingFlags.NonPublic | BindingFlags.Static);
            var placeholder = key.GetValue(null);
            var configuration = BaseModel.Configuration;
            try
            {
                key.SetValue(null, Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray());
                var edited = new Configuration { CommonWebAdressAppEngine = host.Http.BaseAddress.ToString(), Company = company.CompanyId, UserName = PluginHostFixture.UserName, Password = PluginHostFixture.Password };
                typeof(Configuration).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edited, null);
                Assert.Equal(PluginHostFixture.Password, edited.Password);

                var loaded = Configuration.DeSerialize(File.ReadAllText(path));
                Assert.NotEqual(PluginHostFixture.Password, loaded.Password);
                typeof(Configuration).GetMethod("DecryptPassword", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loaded, null);
                BaseModel.Configuration = loaded;
                new BaseModel().ApplySettings();
                Assert.False(loaded.IsOldAE);
                Assert.False(BaseModel.AppEngineClient.IsAuthenticated);
                Assert.Equal(host.CompanyDB, BaseModel.AppEngineClient.Commands.GetDBName().Result);
                Assert.True(BaseModel.AppEngineClient.IsAuthenticated);
            }
            finally
            {
                key.SetValue(null, placeholder);
                BaseModel.Configuration = configuration;
                if (before != null) File.WriteAllBytes(path, before); else File.Delete(path);
                foreach (var directory in Enumerable.Reverse(created)) Directory.Delete(directory);
            }
        }

        /// <summary>
        /// The employee's log-in by badge, through the scanner App creates and the model's handler MainWindow_Loaded attaches
        /// to it: refused while the terminal is not connected, as the connect leaves it when the licence server (035 from its
        /// host, on 127.0.0.1, holding no PDC licence) answers IsUserAllowed false (BaseModel.HasLicence, which the connect
        /// calls); behind the gate by the test's own call, an inactive employee's badge is refused and an active one's is
        /// found on the company and starts the employee's log-in (IsLoadingData). What follows, the employee panel (its
        /// tiles hold WPF brushes), Mono cannot load; nor can it run the password log-in (EmplLoginControl's EmplConnect,
        /// which reads WPF's PasswordBox).
        /// </summary>
        [Fact]
        public void EmployeeLogsInByBadgeBehindTheLicenceGate()
        {
            Employees();
            host.Execute("ALTER TABLE \"OHEM\" ADD COLUMN IF NOT EXISTS \"U_PDC_LOGIN\" varchar(50), ADD COLUMN IF NOT EXISTS \"U_PDC_BARCODE\" varchar(50)");
            host.Execute("UPDATE \"OHEM\" SET \"U_PDC_BARCODE\" = 'B-' || \"empID\" WHERE \"empID\" IN (21, 22)");
            var model = new BaseModel();
            var scanner = new USBKeyboardEmulation(2, 3);
            scanner.BarcodeScan += model.BarcodeScan;

            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pdc-licence-tests-" + Guid.NewGuid().ToString("N"));
            var server = CylaLia.LicenseServer.Host.Program.Start($"http://127.0.0.1:{port}/", folder);
            try
            {
                host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_LicServer\" = '127.0.0.1', \"U_LicSerPort\" = @p0", port.ToString());
                var hasLicence = typeof(BaseModel).GetMethod("HasLicence", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.False((bool)hasLicence.Invoke(model, null));
            }
            finally
            {
                server.CloseAsync().Wait();
                server.Dispose();
            }
            Assert.Equal(AppStatus.NotConnected, model.Status);
            Scan(scanner, "B-21");
            Assert.False(model.IsLoadingData);

            model.Status = AppStatus.Connected;
            Scan(scanner, "B-22");
            Assert.False(model.IsLoadingData);
            Scan(scanner, "B-21");
            Assert.True(model.IsLoadingData);
        }

        /// <summary>
        /// A tile's start and stop of its run time (the tile's StartCommand with "RunTime": StartRun, then EndRun), as the
        /// tile stores them (TimeRegistryEntry.AfterStart): its time entry read, its run line written open, then closed with
        /// its end. (The tile holds WPF brushes, so Mono cannot load it: its calls are made here as it makes them.)
        /// </summary>
        [Fact]
        public void TileStartAndStopBookTheRunLineOnItsTimeEntry()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            commands.CreateTimeBooking(new TimeBookingModel
            {
                newEntry = new TimeTempRegEntry { U_BaseEntry = 1, U_BaseNum = 1, U_EmplID = 31, U_OprCode = "OP10", U_OprName = "Cutting", U_OprSequence = 10, U_RscCode = "RSC1", U_RscLine = 1 }
            }).Wait();
            var code = commands.GetTimeEntries(31).Result.Single().Code;
            var start = new DateTime(2026, 3, 2, 7, 15, 0);
            var end = new DateTime(2026, 3, 2, 9, 40, 0);

            var entry = commands.GetTimeEntry(code).Result;
            if (entry.Lines == null)
                entry.Lines = new List<TimeTempRegLines>();
            entry.Lines.Add(new TimeTempRegLines { U_Type = "R", U_StartDate = start, U_StartTime = start });
            commands.UpdateTimeTempEntry(code, entry).Wait();
            var running = commands.GetTimeEntry(code).Result.Lines.Single();
            Assert.Equal("R", running.U_Type);
            Assert.True(!running.U_EndDate.HasValue || running.U_EndDate.Value == DateTime.MinValue);

            entry = commands.GetTimeEntry(code).Result;
            entry.Lines[0].U_EndDate = end;
            entry.Lines[0].U_EndTime = end;
            commands.UpdateTimeTempEntry(code, entry).Wait();
            var stopped = commands.GetTimeEntry(code).Result.Lines.Single();
            Assert.Equal(start, stopped.U_StartDate.Value.Date + stopped.U_StartTime.Value.TimeOfDay);
            Assert.Equal(end, stopped.U_EndDate.Value.Date + stopped.U_EndTime.Value.TimeOfDay);
        }

        /// <summary>A scan as the keyboard wedge types it: STX, the characters, ETX.</summary>
        private static void Scan(USBKeyboardEmulation scanner, string data)
        {
            foreach (var c in "\u0002" + data + "\u0003")
                scanner.KeyPress(scanner, new System.Windows.Forms.KeyPressEventArgs(c));
        }
    }
}
