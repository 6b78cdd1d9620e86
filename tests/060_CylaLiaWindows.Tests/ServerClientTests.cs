using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using CylaLia.Connection;
using CylaLia.Controls.Forms;
using CylaLia.Controls.Tools;
using CylaLia.Tools.Common.Tools;
using CylaLia.Tools.Config;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WMS.Server.Tests;
using Newtonsoft.Json;
using NewWebAPIClients.Actions;
using Npgsql;
using OpenNETCF.IoC;
using Xunit;

// The client's settings file follows XDG_DATA_HOME, which the test classes set: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.Windows.Tests
{
    /// <summary>
    /// The WMS client's own classes (login form, company picker, settings form, 076's ServerConnection, the
    /// actions service, MainForm) under Xvfb against the WMS server's host and the licence server started on
    /// 127.0.0.1 in this process (086's ServerFixture). The client's app.config (under a temporary XDG_DATA_HOME)
    /// points serverAddress at that server; the modal message boxes the client shows are read and closed.
    /// </summary>
    [Collection("server")]
    public class ServerClientTests : IDisposable
    {
        private readonly ServerFixture server;
        private readonly string _home = Path.Combine(Path.GetTempPath(), "cylalia-wmsclient-" + Guid.NewGuid().ToString("N"));
        private readonly string _before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ServerClientTests(ServerFixture server)
        {
            this.server = server;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
            // The config is written before any client class reads serverAddress.
            WriteConfig(server.Http.BaseAddress.ToString());
            CompanyManager.Manager.CompanyName = server.CompanyDB;
            CompanyManager.Manager.DatabaseName = server.CompanyDB;
            // The client's company is the fixture's, the same values WriteConfig puts in the file.
            CompanyManager.Manager.ServerName = ServerFixture.Server;
        }

        public void Dispose()
        {
            RootWorkItem.Services.Remove<ConnectionToken>();
            RootWorkItem.Services.Remove<ConnectionUser>();
            // Tests that add their own application description leave none behind for the next one.
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _before);
            if (Directory.Exists(_home)) Directory.Delete(_home, true);
        }

        [Fact]
        public void Login_WrongPassword_ShowsTheServersRefusalAndStaysOnTheLoginForm()
        {
            using (var login = new LoginForm { FormType = LoginFormType.Startup })
            {
                login.Show();
                login.UserName = "worker";
                // The only TextBox masked with '*' is the password box.
                Descendants<TextBox>(login).Single(t => t.PasswordChar == '*').Text = "wrong";
                Application.DoEvents();

                // The click runs inside Answering. Otherwise the modal refusal would block the
                // test.
                var shown = Answering(() => Descendants<Button>(login).Single(b => b.Name == "btnOK").PerformClick());

                Assert.Equal(new[] { "Wrong user name or password" }, shown);
                // None means the form did not close itself.
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.True(login.Visible);
                // A refused login registers no token.
                Assert.Null(RootWorkItem.Services.Get<ConnectionToken>());
            }
        }

        [Fact]
        public void SupervisorConfirmation_Refused_ShowsTheRefusalAndKeepsTheSession()
        {
            // The worker's session is already registered when the supervisor is asked to confirm.
            var token = new ConnectionToken("session-of-the-worker");
            RootWorkItem.Services.Add(token);
            using (var login = new LoginForm { FormType = LoginFormType.Confirmation, UserName = "supervisor" })
            {
                login.Show();
                Descendants<TextBox>(login).Single(t => t.PasswordChar == '*').Text = "wrong";
                Application.DoEvents();

                var shown = Answering(() => Descendants<Button>(login).Single(b => b.Name == "btnOK").PerformClick());

                Assert.Equal(new[] { "Wrong user name or password" }, shown);
                Assert.Equal(DialogResult.None, login.DialogResult);
                // The refused confirmation leaves the same token instance in place.
                Assert.Same(token, RootWorkItem.Services.Get<ConnectionToken>());
            }
        }

        [Fact]
        public void CompanyPicker_OfTheLoginFormListsTheServersCompaniesAndTheChoiceIsSaved()
        {
            // Emptied so that only the picker's choice can set it again.
            CompanyManager.Manager.DatabaseName = "";
            // The picker's list is sized by the application description, which the client holds from its first
            // session on (the login form of a log-out); before it (the first login) the list fails (see README).
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(new CT_Application { WidthFactor = 1, HeightFactor = 1, Forms = new FormDescription[0], BarcodeDecoderPrefixes = new string[0] }, "App:description");
            // -1 means the picker's list was never seen.
            int rows = -1;
            using (var login = new LoginForm { FormType = LoginFormType.Startup })
            {
                login.Show();
                Application.DoEvents();
                // The dialog callback runs on every tick; until the list exists it returns without
                // doing anything.
                Answering(() => Descendants<Button>(login).Single(b => b.Name == "btnCompanySelect").PerformClick(), form =>
                {
                    var list = Descendants<CylaLia.Controls.CTList>(form).FirstOrDefault();
                    if (list == null) return;
                    rows = list.CTRowCount;
                    Tap(list);
                });
            }

            // The fixture's server has exactly one company.
            Assert.Equal(1, rows);
            Assert.Equal(server.CompanyDB, CompanyManager.Manager.DatabaseName);
            Assert.Equal(ServerFixture.Server, CompanyManager.Manager.ServerName);
            // The choice is written to the client's app.config, not only kept in CompanyManager.
            Assert.Equal(server.CompanyDB, new ConfigReader().ReadValue("DatabaseName"));
        }

        [Fact]
        public void Settings_TheSavedServerAddressIsTheOneTheClientCalls()
        {
            // No server answers at this address, so the version comes back empty.
            WriteConfig("http://127.0.0.1:9/");
            Assert.True(string.IsNullOrEmpty(new ServerConnection().GetServerInfo().ServerVersion));

            var form = new QuavoRa.Forms.SettingsForm2(false, "", "");
            form.Show();
            Application.DoEvents();
            Descendants<TextBox>(form).Single(t => t.Name == "tbServerAddress").Text = server.Http.BaseAddress.ToString();
            Descendants<Button>(form).Single(b => b.Name == "ibtnSave").PerformClick();
            Application.DoEvents();

            // The fixture's server reports the version of the assembly holding BaseController, so
            // a match means the saved address was the one called.
            Assert.Equal(typeof(CylaLia.Base.BaseController).Assembly.GetName().Version.ToString(), new ServerConnection().GetServerInfo().ServerVersion);
        }

        [Fact]
        public void WithoutTheServersLicence_AServerActionShowsTheClientsLicenceMessage()
        {
            HandToTheClient(server.SignIn());
            // The session is valid, but the licence check is made to refuse.
            LicenceGate.ServerRefuses();
            var action = new ActionDescription { Type = "remote", Url = "api/Initializations?width=400&height=500", Parameters = new ActionParameter[0] };

            var shown = Answering(() => RootWorkItem.Services.GetOrCreate<ActionsService>().HandleAction(action));

            Assert.Equal(new[] { "WMS Server does not have a valid license" }, shown);
        }

        [Fact]
        public void SignedIn_TheMainMenuOfTheUsersStartTemplateShowsInMainForm()
        {
            var application = new CT_Application
            {
                Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Main menu", Width = 240, Height = 320, Startup = true, Items = new[]
                {
                    new Item { Uid = "btnReceipt", Type = 3, Width = 200, Height = 40, FontSize = 9, Enabled = 1, Specyfic = new Specific { Title = "Goods Receipt" } }
                } } },
                WidthFactor = 1,
                HeightFactor = 1,
                BarcodeDecoderPrefixes = new string[0]
            };
            // The user's template as 085 stores it: its name under TemplateWorkflowUser-{user}, its start form.
            Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OCCT\" (\"Code\" varchar(50), \"U_Key\" varchar(100), \"U_Value\" varchar(254))");
            Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OWTT\" (\"Code\" varchar(50), \"U_TemplateName\" varchar(100), \"U_Key\" varchar(254), \"U_Value\" text)");
            // User worker is mapped to the template Warehouse.
            Execute("INSERT INTO \"@CT_WMS_OCCT\" VALUES ('1', 'TemplateWorkflowUser-worker', 'Warehouse')");
            // The template goes in as JSON, bound to @value by Execute.
            Execute("INSERT INTO \"@CT_WMS_OWTT\" VALUES ('1', 'Warehouse', 'StartTemplate', @value)", JsonConvert.SerializeObject(application));
            HandToTheClient(server.SignIn());
            LicenceGate.BehindTheGate();

            // What Program.Main does after the login: the application description, then the shell.
            var apps = JsonConvert.DeserializeObject<CT_Application[]>(new ServerConnection().Get("api/Initializations?width=400&height=500").ResponseContent);
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(apps[0], "App:description");
            using (var shell = new MainForm())
            {
                shell.Show();
                Application.DoEvents();
                Assert.Equal("Main menu", shell.Text);
                Assert.Equal("Goods Receipt", Descendants<Button>(shell).Single(b => b.Name == "btnReceipt").Text);
            }
        }

        [Fact]
        public void SignedIn_AContainerButtonOfTheMainMenuShowsItsSubMenuAndGoBackReturnsToTheMainMenu()
        {
            // The designer's items (the shipped OtherControlFromXML.xml): the start menu's container button (its
            // action's second parameter the container's Uid) and the sub-menu's title and GoBack around it.
            Workflow shipped;
            using (var reader = File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(ServerClientTests).Assembly.Location), "WorkflowManager", "XMLFiles", "OtherControlFromXML.xml")))
                shipped = (Workflow)new XmlSerializer(typeof(Workflow)).Deserialize(reader);
            var items = shipped.Steps[0].Items;
            var button = items.Single(i => i.Uid == "TransactionContainerButton");
            // The Uid, the action's second parameter and the Container_ key stored below must all
            // name the same container.
            button.Uid = "StockMoves-Container";
            button.Specyfic.Title = "Stock Moves";
            button.Specyfic.Actions[0].Parameters[1].Value = "StockMoves-Container";
            var title = items.Single(i => i.Uid == "Title");
            title.Specyfic.Title = "Stock Moves";
            var container = new Workflow { Uid = "StockMoves-Container", Name = "StockMoves-Container", DataBinding = new WorkflowBinding { Type = "Document", Subtype = "ContainerSubMenu" },
                Steps = new[] { new Step { Name = "ContainerSubMenu", Items = new[] { title, items.Single(i => i.Uid == "GoBack") } } } };
            var application = new CT_Application { Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Main menu", Width = 240, Height = 320, Startup = true, Items = new[] { button } } },
                WidthFactor = 1, HeightFactor = 1, BarcodeDecoderPrefixes = new string[0] };
            Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OCCT\" (\"Code\" varchar(50), \"U_Key\" varchar(100), \"U_Value\" varchar(254))");
            Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OWTT\" (\"Code\" varchar(50), \"U_TemplateName\" varchar(100), \"U_Key\" varchar(254), \"U_Value\" text)");
            // The tables outlive each test and the earlier test leaves its rows in place, so they
            // are emptied before Code '1' is inserted again.
            Execute("DELETE FROM \"@CT_WMS_OCCT\"; DELETE FROM \"@CT_WMS_OWTT\"");
            Execute("INSERT INTO \"@CT_WMS_OCCT\" VALUES ('1', 'TemplateWorkflowUser-worker', 'Warehouse')");
            Execute("INSERT INTO \"@CT_WMS_OWTT\" VALUES ('1', 'Warehouse', 'StartTemplate', @value)", JsonConvert.SerializeObject(application));
            Execute("INSERT INTO \"@CT_WMS_OWTT\" VALUES ('2', 'Warehouse', 'Container_StockMoves-Container', @value)", new JavaScriptSerializer().Serialize(container));
            HandToTheClient(server.SignIn());
            LicenceGate.BehindTheGate();

            var apps = JsonConvert.DeserializeObject<CT_Application[]>(new ServerConnection().Get("api/Initializations?width=400&height=500").ResponseContent);
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(apps[0], "App:description");
            try
            {
                using (var shell = new MainForm())
                {
                    shell.Show();
                    Application.DoEvents();
                    var workspace = Descendants<OpenNETCF.IoC.UI.Workspace>(shell).Single();
                    // The menu is kept so the test can check that GoBack returns to this same
                    // smart part.
                    var menu = workspace.ActiveSmartPart;

                    // Opening the sub-menu shows no message box.
                    Assert.Empty(Answering(() => Descendants<Button>(shell).Single(b => b.Name == "StockMoves-Container").PerformClick()));
                    var subMenu = (Control)workspace.ActiveSmartPart;
                    Assert.Equal("ContainerSubMenu", subMenu.Name);
                    Assert.Contains(Descendants<Control>(subMenu), c => c.Name == "Title" && c.Text == "Stock Moves");

                    Descendants<Button>(subMenu).Single(b => b.Name == "GoBack").PerformClick();
                    Application.DoEvents();
                    Assert.Same(menu, workspace.ActiveSmartPart);
                    // GoBack also clears the current workflow.
                    Assert.Null(RootWorkItem.Services.Get<WorkflowsService>().Workflow);
                }
            }
            finally
            {
                // Cleanup runs in finally, so a failed assertion leaves neither the workflows
                // service nor template rows behind.
                WorkflowsService.RemoveFromRootWorkItem();
                Execute("DELETE FROM \"@CT_WMS_OCCT\"; DELETE FROM \"@CT_WMS_OWTT\"");
            }
        }

        [Fact]
        public void Quit_LogsOutOfTheServerAndDropsTheClientsToken()
        {
            var token = server.SignIn();
            HandToTheClient(token);
            var sessions = RootWorkItem.Services.Get<ConnectionManager>();
            // The server holds the session before the quit.
            Assert.NotNull(sessions.Get(token));
            LicenceGate.BehindTheGate();
            var action = new ActionDescription { Type = "local", Url = "Application.Quit", Parameters = new ActionParameter[0] };
            var offered = new List<string>();

            // The main menu's quit: the menu of Quit, Log out and Cancel; Quit chosen.
            Answering(() => RootWorkItem.Services.GetOrCreate<ActionsService>().HandleAction(action), form =>
            {
                var choices = Descendants<Button>(form).ToList();
                // The handler runs on each tick; only the first dialog with buttons is recorded
                // and answered.
                if (choices.Count == 0 || offered.Count > 0) return;
                offered.AddRange(choices.Select(b => b.Text));
                choices.First(b => b.Text == "Quit").PerformClick();
            });

            // The buttons appear in the order of the dialog's Controls.
            Assert.Equal(new[] { "Quit", "Log out", "Cancel" }, offered);
            // Choosing Quit ended the session on the server as well.
            Assert.Null(sessions.Get(token));
            Assert.Null(RootWorkItem.Services.Get<ConnectionToken>());
        }

        [Fact]
        public void Signature_DrawnOnTheStepIsSavedAsABitmapForTheUploadAndClearedByItsClearAction()
        {
            HandToTheClient(server.SignIn());
            LicenceGate.BehindTheGate();
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(new CT_Application { Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Start", Width = 240, Height = 320, Startup = true, Items = new Item[0] } },
                WidthFactor = 1, HeightFactor = 1, BarcodeDecoderPrefixes = new string[0] }, "App:description");
            var item = new CylaLia.WebAPI.Model.BusinessItem.BusinessItem();
            // Top 200 places the buttons below the 100-pixel-high pad.
            Func<string, string, Item> button = (uid, action) => new Item { Uid = uid, Type = 3, Top = 200, Width = 100, Height = 30, FontSize = 9, Enabled = 1,
                Specyfic = new Specific { Title = uid, Actions = new[] { new ActionDescription { Id = uid, Name = uid, Type = "local", OnEvent = "3", Url = "", Return = action, Parameters = new ActionParameter[0] } } } };
            var workflow = new Workflow
            {
                Uid = "signedDelivery",
                Steps = new[] { new Step { Name = "sign", Items = new[] { new Item { Uid = "signature", Type = 18, Width = 200, Height = 100, FontSize = 9, Enabled = 1, Specyfic = new Specific() },
                    button("btnSign", "DocSignature"), button("btnClearSignature", "DocSignatureClear") } } },
                DataBinding = new WorkflowBinding { Object = item }
            };
            try
            {
                using (var shell = new MainForm())
                {
                    shell.Show();
                    Application.DoEvents();
                    RootWorkItem.Services.GetOrCreate<ActionsService>().ProcessWorkflow(workflow);
                    Application.DoEvents();
                    var pad = Descendants<CylaLia.Controls.CTDocSignature>(shell).Single();
                    Assert.Null(pad.Image);

                    // A stroke across the pad.
                    var mouse = typeof(Control).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
                    // Every point lies at y 50. The stroke runs from x 10 to x 150.
                    Func<string, int, MouseEventArgs> at = (name, x) => new MouseEventArgs(MouseButtons.Left, 1, x, 50, 0);
                    mouse.Single(m => m.Name == "OnMouseDown").Invoke(pad, new object[] { at("down", 10) });
                    mouse.Single(m => m.Name == "OnMouseMove").Invoke(pad, new object[] { at("move", 150) });
                    mouse.Single(m => m.Name == "OnMouseUp").Invoke(pad, new object[] { at("up", 150) });
                    Assert.NotNull(pad.Image);

                    Descendants<Button>(shell).Single(b => b.Name == "btnSign").PerformClick();
                    Application.DoEvents();
                    // Single fails if no signature file was written or more than one.
                    var saved = Directory.GetFiles(CylaLia.Tools.Utils.LocalConfigurationFileTempFolder, "DocSignature*.bmp").Single();
                    using (var bmp = new System.Drawing.Bitmap(saved))
                    {
                        // The bitmap has the pad's size, 200 by 100.
                        Assert.Equal(new System.Drawing.Size(200, 100), bmp.Size);
                        // (80, 50) lies on the stroke and (80, 10) lies above it.
                        Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(80, 50).ToArgb());
                        Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(80, 10).ToArgb());
                    }
                    // The upload's api/attachments/loafile is a route the WMS server lacks: no answer is stored.
                    Assert.False(item.Header.Any(p => p.Name == "DocSignature"));

                    Descendants<Button>(shell).Single(b => b.Name == "btnClearSignature").PerformClick();
                    Application.DoEvents();
                    Assert.Null(pad.Image);
                }
            }
            finally
            {
                WorkflowsService.RemoveFromRootWorkItem();
                RootWorkItem.Services.Remove<NewWebAPIClients.Model.WorkflowStack>();
            }
        }

        /// <summary>The session of a good sign-in, registered as LoginForm.DoIdentify registers the server's answer.</summary>
        private static void HandToTheClient(string token)
        {
            // The old entries are removed first, so each service is registered only once.
            RootWorkItem.Services.Remove<ConnectionToken>();
            RootWorkItem.Services.Remove<ConnectionUser>();
            RootWorkItem.Services.Add(new ConnectionToken(token));
            RootWorkItem.Services.Add(new ConnectionUser("worker", ServerFixture.UserName));
        }

        private void WriteConfig(string serverAddress)
        {
            // Prefix 2 and suffix 3 are the scanner codes. The company values match what the
            // constructor sets on CompanyManager.
            File.WriteAllText(CylaLia.Tools.Utils.LocalConfigurationFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"serverAddress\" value=\"" + serverAddress + "\" /><add key=\"ScannerPrefix\" value=\"2\" /><add key=\"ScannerSufix\" value=\"3\" />" +
                "<add key=\"CompanyName\" value=\"" + server.CompanyDB + "\" /><add key=\"DatabaseName\" value=\"" + server.CompanyDB + "\" />" +
                "<add key=\"ServerName\" value=\"" + ServerFixture.Server + "\" /></appSettings></configuration>");
        }

        private void Execute(string sql, string value = null)
        {
            // Server is host:port. int.Parse throws if the port is missing.
            var parts = ServerFixture.Server.Split(':');
            // Without pooling, every call opens and closes its own connection, so none is held
            // after the test.
            var cs = new NpgsqlConnectionStringBuilder { Host = parts[0], Port = int.Parse(parts[1]), Database = server.CompanyDB, Username = ServerFixture.UserName, Password = ServerFixture.Password, Pooling = false }.ToString();
            using (var c = new NpgsqlConnection(cs))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                // @value is bound only when a value is given.
                if (value != null) cmd.Parameters.AddWithValue("value", value);
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the client's call; the message boxes it shows meanwhile are read and closed, and any other modal
        /// form goes to onDialog. The texts of the message boxes.
        /// </summary>
        private static List<string> Answering(Action run, Action<Form> onDialog = null)
        {
            var shown = new List<string>();
            // The message box text is read from a private field of its private form type.
            var text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // Ticks come every 200 ms, from inside whatever modal loop run() enters.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // The snapshot is needed because forms close while the list is being walked.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (text.DeclaringType.IsInstanceOfType(form))
                        {
                            shown.Add((string)text.GetValue(form));
                            form.Close();
                        }
                        else if (onDialog != null)
                            onDialog(form);
                    }
                };
                timer.Start();
                // run() blocks while a modal form is open; the timer is what closes it.
                run();
                // A last DoEvents lets pending ticks and closes finish before the timer is
                // disposed.
                Application.DoEvents();
            }
            return shown;
        }

        /// <summary>A tap on the list's first row (mouse down and up on it).</summary>
        private static void Tap(Control list)
        {
            // The point (5, 5) lies within the first row.
            var at = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { at });
            // Down and then up at the same point make the tap.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { at });
        }

        private static IEnumerable<T> Descendants<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match) yield return match;
                foreach (var inner in Descendants<T>(child)) yield return inner;
            }
        }
    }
}
