using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Database.SAPSetup;
using Npgsql;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Tests
{
    /// <summary>
    /// The add-on as the client starts it (its connection string as first argument), on the client stand-in and
    /// a company of the test's own set up by 020, with a printing server in @CT_LP_CONF and the user's
    /// default printer in the user defaults.
    /// </summary>
    public class AddonStartTests : IDisposable
    {
        private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
        private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
        private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");
        /// <summary>
        /// A unique name keeps this test's database apart from every other run's.
        /// </summary>
        private readonly string name = "ADDON_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();

        public AddonStartTests()
        {
            Sql("postgres", "CREATE DATABASE \"" + name + "\"");
            Sql(name, "CREATE SCHEMA \"" + name + "\"");
            Sql(name, "CREATE TABLE \"" + name + "\".\"OUSR\" (\"USERID\" integer PRIMARY KEY, \"USER_CODE\" varchar(25), \"U_NAME\" varchar(155), \"DfltsGroup\" varchar(8))");
            Sql(name, "CREATE TABLE \"" + name + "\".\"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer)");
            Sql(name, "CREATE TABLE \"" + name + "\".\"OUDG\" (\"Code\" varchar(8) PRIMARY KEY)");
            Sql(name, "INSERT INTO \"" + name + "\".\"OUSR\" VALUES (1, '" + UserName + "', 'Label user', 'LBL')");
            var company = new Company { Server = Server, CompanyDB = name, UserName = UserName, Password = Password, DbServerType = BoDataServerTypes.dst_HANADB };
            Assert.Equal(0, company.Connect());
            new DBInstaller { connection = new SapDbConnection(company, name, "HANA") }.BuildDB();
            company.Disconnect();
            // Must follow BuildDB, which adds U_UserPrinter to OUDG.
            Sql(name, "INSERT INTO \"" + name + "\".\"OUDG\" (\"Code\", \"U_UserPrinter\") VALUES ('LBL', 'ZEBRA1')");
            // This test starts no server at this address; only that the add-on reads it and logs
            // it is checked.
            Sql(name, "INSERT INTO \"" + name + "\".\"@CT_LP_CONF\" (\"DocEntry\", \"U_CurrentVersion\", \"U_PrintingServer\") VALUES (1, '1', 'http://127.0.0.1:18090/')");
        }

        [Fact]
        public void Start_ReadsTheUsersPrinterAndPrintingServerAndRuns()
        {
            string exe = typeof(Main).Assembly.Location;
            // Without UserInput the add-on runs as the client starts it, so no actions are sent.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" \"Server=" + Server + ";CompanyDB=" + name + ";UserName=" + UserName + ";Password=" + Password + "\"")
            {
                WorkingDirectory = Path.GetDirectoryName(exe),
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var output = new StringBuilder();
            using (var addon = Process.Start(start))
            {
                // The handler runs on another thread, so every access to output locks it.
                addon.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                addon.BeginOutputReadLine();
                var watch = Stopwatch.StartNew();
                // Polls every 200 ms until the address is logged, the add-on exits, or 60 seconds
                // pass.
                while (!Text(output).Contains("WebAddress [") && !addon.HasExited && watch.Elapsed.TotalSeconds < 60)
                    System.Threading.Thread.Sleep(200);
                // Past its start the add-on stays in the client's message loop.
                System.Threading.Thread.Sleep(1000);
                // Still running one second after logging means it did not quit after starting.
                bool running = !addon.HasExited;
                // Without the kill, WaitForExit would block forever on the running add-on.
                if (running) addon.Kill();
                addon.WaitForExit();
                string log = Text(output);
                Assert.True(running, log);
                // The user's default printer comes from the user defaults (OUDG.U_UserPrinter, a field 020 adds).
                Assert.Contains("UserSettingsName [LBL], UserPrinter [ZEBRA1]", log);
                Assert.Contains("WebAddress [http://127.0.0.1:18090/]", log);
                // The spaces match the log level field, so a word that merely contains ERROR does
                // not count.
                Assert.DoesNotContain(" ERROR ", log);
            }
        }

        private static string Text(StringBuilder output)
        {
            lock (output) return output.ToString();
        }

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
            // Errors are swallowed so a failed drop cannot hide the test's own result.
            try { Sql("postgres", "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)"); } catch { }
        }

        private static void Sql(string database, string sql)
        {
            var parts = Server.Split(':');
            var cs = new NpgsqlConnectionStringBuilder
            {
                Host = parts[0], Port = parts.Length > 1 ? int.Parse(parts[1]) : 5432, Database = database,
                Username = UserName, Password = Password, Pooling = false
            }.ToString();
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string Setting(string variable, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
