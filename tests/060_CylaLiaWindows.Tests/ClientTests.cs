using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        private readonly string _home = Path.Combine(Path.GetTempPath(), "cylalia-wmsclient-" + Guid.NewGuid().ToString("N"));
        private readonly string _before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ClientTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
        }

        public void Dispose()
        {
            // The shell's workflows service and stack go with the shell (the next test's shell has its own workspace).
            WorkflowsService.RemoveFromRootWorkItem();
            RootWorkItem.Services.Remove<NewWebAPIClients.Model.WorkflowStack>();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _before);
            if (Directory.Exists(_home)) Directory.Delete(_home, true);
        }

        [Fact]
        public void AScanBetweenTheWedgePrefixAndSuffixGoesIntoTheFocusedFieldOfTheStep()
        {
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
                Application.DoEvents();
                var workflow = new Workflow
                {
                    Uid = "receipt",
                    Steps = new[] { new Step { Name = "scanItem", Items = new[] { new Item { Uid = "tbxItemCode", Type = 0, Width = 200, Height = 20, FontSize = 9, Enabled = 1 } } } },
                    DataBinding = new WorkflowBinding { Object = new BusinessItem() }
                };
                RootWorkItem.Services.GetOrCreate<ActionsService>().ProcessWorkflow(workflow);
                Application.DoEvents();
                var field = (TextBox)shell.Controls.Find("tbxItemCode", true).Single();
                field.Focus();
                Application.DoEvents();

                // The wedge sends STX, the code and ETX (the default prefix 2 and suffix 3) as key
                // presses, which the shell previews before the field.
                var onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                bool allHandled = true;
                foreach (var key in "\u00025901234123457\u0003")
                {
                    var press = new KeyPressEventArgs(key);
                    onKeyPress.Invoke(shell, new object[] { press });
                    allHandled &= press.Handled;
                }
                Application.DoEvents();

                Assert.Equal("5901234123457", field.Text);
                Assert.True(allHandled);
            }
        }

        [Fact]
        public void TheSettingsFormSavesTheServerAddressAndScannerCodesToTheClientsAppConfig()
        {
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
            Assert.Equal("60000", reader.ReadValue("TimeoutGet"));
            Assert.True(form.IsDisposed);
        }
    }
}
