using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Database.SAPSetup;
using Npgsql;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Tests
{
    /// <summary>
    /// The add-on as the user works with it on the client stand-in (its user's actions on the add-on's standard
    /// input): a company set up by 020 where deliveries (form 140, object 15) are a transaction type with a request
    /// query and an Add trigger for every employee, and a printing server of the test's own that answers the printer
    /// lists and takes the print requests the add-on sends. What the service then does with a request needs its
    /// own database (README).
    /// </summary>
    public class AddonClientTests : IClassFixture<AddonClientTests.Client>
    {
        private readonly Client client;

        public AddonClientTests(Client client) { this.client = client; }

        [Fact]
        public void Menus_PrintLabelsUnderModulesAndChoosingItSendsTheDocumentsLabels()
        {
            var menus = client.Do("menus 512");
            Assert.Contains("client: menu CT_LP_PrintId \"Print Labels\" enabled", menus);
            Assert.Contains("client: menu CT_LP_PrintCustomId \"Print labels - preview\" enabled", menus);

            client.Do("open 140 ODLN.DocEntry=5");
            var shown = client.Do("menu CT_LP_PrintId");

            Assert.Contains("client: message Select printer", shown);
            Assert.Contains("client: status smt_Success Print request successfully queued", shown);
            // Each test opens a different DocEntry, so the docKey check catches a request left
            // behind by another test.
            string request = client.Requests.Take();
            Assert.Contains("\"docKey\":5", request);
            Assert.Contains("\"printer\":\"ZEBRA1\"", request);
        }

        [Fact]
        public void PrintPreview_ShowsTheDocumentsLabelsInItsGrid()
        {
            client.Do("open 140 ODLN.DocEntry=6");
            client.Do("menu CT_LP_PrintCustomId");
            var items = client.Do("items");

            Assert.Contains("client: item GrdPr it_GRID 1 rows Print CompanyDatabase Header ItemCode Quantity", items);
            // No request within half a second counts as none sent; the preview must only fill the
            // grid.
            Assert.False(client.Requests.TryTake(out _, 500));
        }

        [Fact]
        public void DeliveryAdded_WithAnAddTrigger_SendsItsLabels()
        {
            client.Do("open 140 ODLN.DocEntry=7");
            // 15 matches U_ObjectType of the Add trigger row.
            var shown = client.Do("add 15");

            Assert.Contains("client: status smt_Success Print request successfully queued", shown);
            string request = client.Requests.Take();
            Assert.Contains("\"docKey\":7", request);
            Assert.Contains("\"itemCode\":\"A00001\"", request);
            Assert.Contains("\"docType\":\"15\"", request);
        }

        [Fact]
        public void DocumentAdded_WithoutATrigger_SendsNothing()
        {
            client.Do("open 140 ODLN.DocEntry=8");
            var shown = client.Do("add 17");

            Assert.DoesNotContain("client: status", shown);
            Assert.False(client.Requests.TryTake(out _, 500));
        }

        [Fact]
        public void EmployeeForm_GetsTheLabelPrinterFieldWithTheServersPrinters()
        {
            client.Do("open 60100 13:8 64:16 48:113");
            var items = client.Do("items");

            Assert.Contains("client: item PLS it_STATIC Label Printer", items);
            Assert.Contains("client: item PLC it_COMBO_BOX", items);
        }

        [Fact]
        public void EmployeeForm_APrinterChosenThereIsSavedWithTheEmployeeAndShownAgain()
        {
            client.Do("open 60100 13:8 64:16 48:113 OHEM.empID=2");
            client.Do("choose PLC ZEBRA2");
            client.Do("update 171");

            // Read straight from OHEM, so this checks the database and not the form.
            Assert.Equal("ZEBRA2", client.Printer(2));
            client.Do("open 60100 13:8 64:16 48:113 OHEM.empID=2");
            Assert.Contains("client: item PLC it_COMBO_BOX ZEBRA2", client.Do("items"));
        }

        /// <summary>The company, the printing server and the add-on, started once for the tests above.</summary>
        public sealed class Client : IDisposable
        {
            private static readonly string Server = Setting("CYLALIA_SAP_SERVER", "127.0.0.1:5432");
            private static readonly string UserName = Setting("CYLALIA_SAP_USER", "manager");
            private static readonly string Password = Setting("CYLALIA_SAP_PASSWORD", "manager");
            /// <summary>
            /// An 8-character upper-case suffix gives each fixture its own database and schema, so
            /// runs cannot share one, e.g. "ADDON_3F9A0C1B".
            /// </summary>
            private readonly string name = "ADDON_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            private readonly HttpListener printingServer = new HttpListener();
            private readonly Process addon;
            private readonly BlockingCollection<string> output = new BlockingCollection<string>();
            public readonly BlockingCollection<string> Requests = new BlockingCollection<string>();

            public Client()
            {
                // Only bare tables are created here. BuildDB adds the user fields
                // (OUDG.U_UserPrinter, OHEM.U_Printer) and the @CT_LP_ tables, so any insert that
                // uses them must come after it.
                Sql("postgres", "CREATE DATABASE \"" + name + "\"");
                Sql(name, "CREATE SCHEMA \"" + name + "\"");
                Sql(name, "CREATE TABLE \"" + name + "\".\"OUSR\" (\"USERID\" integer PRIMARY KEY, \"USER_CODE\" varchar(25), \"U_NAME\" varchar(155), \"DfltsGroup\" varchar(8))");
                Sql(name, "CREATE TABLE \"" + name + "\".\"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer)");
                Sql(name, "CREATE TABLE \"" + name + "\".\"OUDG\" (\"Code\" varchar(8) PRIMARY KEY)");
                // DfltsGroup 'LBL' ties this user to the user defaults row inserted after BuildDB,
                // whose printer is ZEBRA1.
                Sql(name, "INSERT INTO \"" + name + "\".\"OUSR\" VALUES (1, '" + UserName + "', 'Label user', 'LBL')");
                var company = new Company { Server = Server, CompanyDB = name, UserName = UserName, Password = Password, DbServerType = BoDataServerTypes.dst_HANADB };
                // Connect returns 0 on success; any other code stops the fixture here.
                Assert.Equal(0, company.Connect());
                new DBInstaller { connection = new SapDbConnection(company, name, "HANA") }.BuildDB();
                company.Disconnect();

                Sql(name, "INSERT INTO \"" + name + "\".\"OHEM\" (\"empID\") VALUES (2)");
                // The port must be known before the @CT_LP_CONF row, which stores the printing
                // server's address.
                int port = FreePort();
                Sql(name, "INSERT INTO \"" + name + "\".\"OUDG\" (\"Code\", \"U_UserPrinter\") VALUES ('LBL', 'ZEBRA1')");
                Sql(name, "INSERT INTO \"" + name + "\".\"@CT_LP_CONF\" (\"DocEntry\", \"U_CurrentVersion\", \"U_PrintingServer\") VALUES (1, '1', 'http://127.0.0.1:" + port + "/')");
                Sql(name, "INSERT INTO \"" + name + "\".\"@CT_LP_TSTS\" (\"DocEntry\", \"U_Name\", \"U_Description\", \"U_FormType\") VALUES (1, 'DELIVERY', 'Delivery', '140')");
                // Only object type 15 has an Add trigger, which is why "add 17" in
                // DocumentAdded_WithoutATrigger sends nothing.
                Sql(name, "INSERT INTO \"" + name + "\".\"@CT_LP_ETRG\" (\"DocEntry\", \"U_Employee\", \"U_ObjectType\", \"U_SAP\") VALUES (1, '-666', '15', 'Add')");
                // The request query of deliveries: one label per document, keyed by the document the form shows.
                const string query = "SELECT '@COMPANY' \"CompanyDatabase\", 'Y' \"Header\", 'A00001' \"ItemCode\", 2 \"Quantity\", 'SAP' \"Requester\", " +
                    "'DELIVERY' \"TransactionType\", 'pcs' \"UoM\", 1 \"UserSign\", 0 \"Weight\", 1 \"EmpID\", 'C20000' \"CardCode\", '' \"DistNumber\", " +
                    "CAST('@list_of_cols_val_tab_del' AS integer) \"DocumentKey\", 0 \"DocumentSubKey\", '15' \"DocumentType\", 'ZEBRA1' \"Printer\" FROM DUMMY";
                // The query goes in as parameter @q so its single quotes need no escaping.
                // @COMPANY is replaced first, since the add-on only sees the finished text.
                Sql(name, "INSERT INTO \"" + name + "\".\"@CT_LP_RQRY\" (\"DocEntry\", \"U_TransactionType\", \"U_AddQuery\", \"U_UpdateQuery\") VALUES (1, 'DELIVERY', @q, @q)",
                    query.Replace("@COMPANY", name));

                // The prefix must equal the address stored in @CT_LP_CONF, trailing slash
                // included, or the add-on's calls will not reach this listener.
                printingServer.Prefixes.Add("http://127.0.0.1:" + port + "/");
                printingServer.Start();
                // A background thread does not keep the test process alive after Dispose.
                new Thread(Serve) { IsBackground = true }.Start();

                string exe = typeof(Main).Assembly.Location;
                // UserInput=Console makes the add-on take the user's actions from standard input,
                // which Do writes to.
                var start = new ProcessStartInfo("mono", "\"" + exe + "\" \"Server=" + Server + ";CompanyDB=" + name + ";UserName=" + UserName + ";Password=" + Password + ";UserInput=Console\"")
                {
                    WorkingDirectory = Path.GetDirectoryName(exe),
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true
                };
                // Lets mono resolve file paths regardless of case and separator.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                addon = Process.Start(start);
                // The handler is attached before BeginOutputReadLine so no line is lost. A null
                // Data marks the end of output and is not queued.
                addon.OutputDataReceived += (s, e) => { if (e.Data != null) output.Add(e.Data); };
                addon.BeginOutputReadLine();
                var log = new StringBuilder();
                string line;
                while (output.TryTake(out line, 60000) && !line.Contains("Initialization complete")) log.AppendLine(line);
                Assert.False(addon.HasExited, log.ToString());
            }

            /// <summary>Performs one action of the user and returns what the client showed meanwhile.</summary>
            public string Do(string action)
            {
                addon.StandardInput.WriteLine(action);
                addon.StandardInput.Flush();
                var shown = new StringBuilder();
                string line;
                while (output.TryTake(out line, 30000))
                {
                    shown.AppendLine(line);
                    // The add-on echoes "client: done" with the action once it has handled it.
                    // Lines after that stay queued for the next Do.
                    if (line == "client: done " + action) return shown.ToString();
                }
                // The 30-second limit applies to each line. Whatever was shown so far goes into
                // the exception.
                throw new TimeoutException(action + ":\n" + shown);
            }

            /// <summary>The label printer saved with the employee.</summary>
            public string Printer(int employee)
            {
                var cs = new NpgsqlConnectionStringBuilder { Host = Server.Split(':')[0], Port = int.Parse(Server.Split(':')[1]), Database = name, Username = UserName, Password = Password, Pooling = false };
                using (var c = new NpgsqlConnection(cs.ToString()))
                using (var cmd = new NpgsqlCommand("SELECT \"U_Printer\" FROM \"" + name + "\".\"OHEM\" WHERE \"empID\" = @e", c))
                {
                    cmd.Parameters.AddWithValue("e", employee);
                    c.Open();
                    // Null when the employee has no row or no printer saved.
                    return cmd.ExecuteScalar() as string;
                }
            }

            private void Serve()
            {
                while (printingServer.IsListening)
                {
                    HttpListenerContext context;
                    // Stop makes GetContext throw, which is how this thread ends.
                    try { context = printingServer.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                    string path = context.Request.Url.AbsolutePath, answer;
                    // Both printer lists return the same two printers. ZEBRA2 exists only so the
                    // employee form has a second choice.
                    if (path.EndsWith("/GetPrinters") || path.EndsWith("/GetLicensedPrinters"))
                        answer = "{\"ZEBRA1\":\"Zebra in dispatch\",\"ZEBRA2\":\"Zebra in receiving\"}";
                    else
                    {
                        // Every other path counts as a print request, and its body goes where the
                        // tests Take it from.
                        using (var reader = new StreamReader(context.Request.InputStream)) Requests.Add(reader.ReadToEnd());
                        // The answer is the number of requests not yet taken; with one left over
                        // from an earlier test the answer is "2".
                        answer = Requests.Count.ToString();
                    }
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // The add-on is stopped before the listener so it makes no calls to a closed
                // server.
                if (!addon.HasExited) addon.Kill();
                addon.WaitForExit();
                printingServer.Stop();
                // WITH (FORCE) drops the database even if a connection is still open. Errors are
                // swallowed so cleanup cannot fail a test run.
                NpgsqlConnection.ClearAllPools();
                try { Sql("postgres", "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)"); } catch { }
            }

            private static int FreePort()
            {
                // Port 0 asks the system for any free port. The probe is closed so HttpListener
                // can bind the same one.
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            private static void Sql(string database, string sql, string q = null)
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
                    if (q != null) cmd.Parameters.AddWithValue("q", q);
                    c.Open();
                    cmd.ExecuteNonQuery();
                }
            }

            private static string Setting(string variable, string fallback)
            {
                var value = Environment.GetEnvironmentVariable(variable);
                // An empty variable counts as unset.
                return string.IsNullOrEmpty(value) ? fallback : value;
            }
        }
    }
}
