using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CylaLia.Controls;
using CylaLia.Controls.Forms;
using CylaLia.Tools.Common.PopUpTimer;
using CylaLia.Tools.Config;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using NewWebAPIClients.Actions;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.Windows.Tests
{
    /// <summary>
    /// The WMS client's own classes under Xvfb, without a WMS server: the shell with a workflow
    /// step, the keyboard-wedge scanner, and the settings form writing the client's app.config
    /// (under a temporary XDG_DATA_HOME).
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// A new directory for each test instance. The "N" format gives 32 hex digits without
        /// hyphens.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "cylalia-wmsclient-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The earlier value is restored in Dispose. If it was unset it is null, and setting null
        /// removes the variable again.
        /// </summary>
        private readonly string _before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ClientTests()
        {
            // xUnit builds a new instance for each test, so every test reads and writes the config
            // under its own directory.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
        }

        public void Dispose()
        {
            // The shell's workflows service and stack go with the shell (the next test's shell has its own workspace).
            WorkflowsService.RemoveFromRootWorkItem();
            RootWorkItem.Services.Remove<NewWebAPIClients.Model.WorkflowStack>();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _before);
            // The check is there because a test may never write under the directory.
            if (Directory.Exists(_home)) Directory.Delete(_home, true);
        }

        [Fact]
        public void AScanBetweenTheWedgePrefixAndSuffixGoesIntoTheFocusedFieldOfTheStep()
        {
            // The description is replaced rather than added twice: the old entry under the same
            // key is removed first.
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(new CT_Application
            {
                Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Start", Width = 240, Height = 320, Startup = true, Items = new Item[0] } },
                WidthFactor = 1,
                HeightFactor = 1,
                BarcodeDecoderPrefixes = new string[0]
            }, "App:description");
            using (var shell = new MainForm())
            {
                shell.Show();
                // DoEvents lets Show finish, so the controls exist before the workflow is
                // processed.
                Application.DoEvents();
                var workflow = new Workflow
                {
                    Uid = "receipt",
                    Steps = new[] { new Step { Name = "scanItem", Items = new[] { new Item { Uid = "tbxItemCode", Type = 0, Width = 200, Height = 20, FontSize = 9, Enabled = 1 } } } },
                    DataBinding = new WorkflowBinding { Object = new BusinessItem() }
                };
                RootWorkItem.Services.GetOrCreate<ActionsService>().ProcessWorkflow(workflow);
                Application.DoEvents();
                // The search is recursive, and Single fails if the step rendered no such field or
                // more than one.
                var field = (TextBox)shell.Controls.Find("tbxItemCode", true).Single();
                field.Focus();
                Application.DoEvents();

                // The wedge sends STX, the code and ETX (the default prefix 2 and suffix 3) as key
                // presses, which the shell previews before the field.
                var onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                bool allHandled = true;
                // One press for each character: STX, the 13 digits of the code, then ETX.
                foreach (var key in "\u00025901234123457\u0003")
                {
                    var press = new KeyPressEventArgs(key);
                    onKeyPress.Invoke(shell, new object[] { press });
                    // With &=, a single unhandled press fails the assertion below.
                    allHandled &= press.Handled;
                }
                Application.DoEvents();

                // Prefix and suffix are stripped, and only the code reaches the field.
                Assert.Equal("5901234123457", field.Text);
                Assert.True(allHandled);
            }
        }

        [Fact]
        public void APopUpTimerShowsTimeIsUpWhenItsIntervalEndsAndTheTimerHistoryListsIt()
        {
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(new CT_Application
            {
                Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Start", Width = 240, Height = 320, Startup = true, Items = new Item[0] } },
                WidthFactor = 1,
                HeightFactor = 1,
                BarcodeDecoderPrefixes = new string[0]
            }, "App:description");
            string title = null, message = null;
            List<string[]> history = null;
            using (var shell = new MainForm())
            using (var answer = new Timer { Interval = 100 })
            {
                shell.Show();
                Application.DoEvents();
                // The notice's OK pressed; the history picker read and closed.
                answer.Tick += (s, e) =>
                {
                    // The snapshot is needed because closing a form changes OpenForms while it is
                    // being enumerated.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (form is TimeUpForm)
                        {
                            // The title is the control painted red.
                            title = Descendants<Control>(form).First(c => c.BackColor == System.Drawing.Color.Red).Text;
                            message = Descendants<TextBox>(form).Single().Text;
                            Descendants<Button>(form).Single(b => b.Text == "OK").PerformClick();
                        }
                        else if (Descendants<CTList>(form).Any())
                        {
                            history = Descendants<CTList>(form).Single().CTRowData;
                            form.Close();
                        }
                    }
                };
                answer.Start();

                // As the presenter's StartTimer registers a workflow's timer: one second from now.
                var now = DateTime.Now;
                PopUpTimerManager.Manager.RegisterNewTimer(now, now, 1, "Put the pallet away", "Goods Receipt", new TimeUpForm("Put the pallet away"));
                // Nothing is shown synchronously on registration.
                Assert.Null(title);
                // With the 15-second cap, a timer that never fires fails the test instead of
                // hanging it.
                var until = DateTime.Now.AddSeconds(15);
                while (message == null && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // The history picker opens modally, and the tick handler reads its rows and closes
                // it.
                RootWorkItem.Services.GetOrCreate<ActionsService>().HandleAction(new ActionDescription { Type = "local", Url = "TimerHistory", Parameters = new ActionParameter[0] });
            }

            Assert.Equal("Time is UP", title);
            Assert.Equal("Put the pallet away", message);
            // Single also fails if the same timer shows up in the history twice.
            var row = history.Single(r => r.Contains("Document: Goods Receipt"));
            Assert.Contains("Status: Finish", row);
            Assert.Contains("Put the pallet away", row);
        }

        [Fact]
        public void TheCalculatorOfAStepPutsItsResultIntoTheQuantity()
        {
            RootWorkItem.Items.Remove(RootWorkItem.Items.Get("App:description"));
            RootWorkItem.Items.Add(new CT_Application
            {
                Forms = new[] { new FormDescription { Uid = "frmMain", Title = "Start", Width = 240, Height = 320, Startup = true, Items = new Item[0] } },
                WidthFactor = 1,
                HeightFactor = 1,
                BarcodeDecoderPrefixes = new string[0]
            }, "App:description");
            var item = new BusinessItem();
            // The quantity starts as a double, so the result is compared with 12.0.
            item.Header.Add(new BusinessProperty { Name = "Quantity", Value = 0.0 });
            bool calculated = false;
            using (var shell = new MainForm())
            using (var answer = new Timer { Interval = 100 })
            {
                shell.Show();
                Application.DoEvents();
                // A step's calculator button, its local action as the designer writes one ("Workflow.Calculator").
                var workflow = new Workflow
                {
                    Uid = "quantityEntry",
                    Steps = new[] { new Step { Name = "enterQuantity", Items = new[] { new Item { Uid = "btnCalculator", Type = 3, Width = 200, Height = 30, FontSize = 9, Enabled = 1,
                        Specyfic = new Specific { Title = "Calculator", Actions = new[] { new ActionDescription { Id = "Calculator", Name = "Calculator", Type = "local", OnEvent = "3", Url = "", Return = "Workflow.Calculator", Parameters = new ActionParameter[0] } } } } } } },
                    DataBinding = new WorkflowBinding { Object = item }
                };
                RootWorkItem.Services.GetOrCreate<ActionsService>().ProcessWorkflow(workflow);
                Application.DoEvents();
                // On the calculator: 5 + 7 =, then Copy.
                answer.Tick += (s, e) =>
                {
                    var calculator = Application.OpenForms.OfType<CalculatorForm>().FirstOrDefault(f => f.Modal);
                    // The flag keeps later ticks from clicking again before the calculator has
                    // closed.
                    if (calculator == null || calculated) return;
                    calculated = true;
                    // The order of the clicks matters: 5, +, 7, =, then Copy. 5 + 7 gives 12.
                    foreach (var name in new[] { "btnFive", "btnAdd", "btnSeven", "btnResult", "btnCopyTo" })
                        Descendants<Button>(calculator).Single(b => b.Name == name).PerformClick();
                };
                answer.Start();
                // The click returns only once the calculator's modal loop ends; the timer drives
                // it meanwhile.
                Descendants<Button>(shell).Single(b => b.Name == "btnCalculator").PerformClick();
                Application.DoEvents();
            }

            Assert.True(calculated);
            Assert.Equal(12.0, item["Quantity"]);
        }

        /// <summary>
        /// Depth first, each parent before its children. Matches nested inside other matches are
        /// yielded too.
        /// </summary>
        private static IEnumerable<T> Descendants<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match) yield return match;
                foreach (var inner in Descendants<T>(child)) yield return inner;
            }
        }

        [Fact]
        public void TheSettingsFormSavesTheServerAddressAndScannerCodesToTheClientsAppConfig()
        {
            // The path lies under this test's XDG_DATA_HOME.
            var config = CylaLia.Tools.Utils.LocalConfigurationFile;
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"serverAddress\" value=\"http://127.0.0.1:31002/\" /></appSettings></configuration>");

            var form = new QuavoRa.Forms.SettingsForm2(false, "", "");
            form.Show();
            Application.DoEvents();
            var address = (TextBox)form.Controls.Find("tbServerAddress", true).Single();
            Assert.Equal("http://127.0.0.1:31002/", address.Text);
            address.Text = "http://127.0.0.1:31005/";
            ((Button)form.Controls.Find("ibtnSave", true).Single()).PerformClick();
            Application.DoEvents();

            var reader = new ConfigReader();
            Assert.Equal("http://127.0.0.1:31005/", reader.ReadValue("serverAddress"));
            // TimeoutGet was not in the written file, so Save writes it with 60000.
            Assert.Equal("60000", reader.ReadValue("TimeoutGet"));
            // Saving also closes and disposes the form.
            Assert.True(form.IsDisposed);
        }
    }
}
