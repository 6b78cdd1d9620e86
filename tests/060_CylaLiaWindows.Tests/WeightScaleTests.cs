/*
 * Runs the weight-scale control against a SignalR hub hosted in the test's own process and checks
 * that the control's labels show the weight the hub sends back. The constructor points
 * XDG_DATA_HOME at a fresh temporary folder, and Dispose restores the variable and deletes the
 * folder. The hub logs each control instruction and answers only StartContinous, pushing one
 * measurement to the calling connection. The server must be started before the manager refresh,
 * because the connection is asserted straight after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CylaLia.Controls;
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using CylaLia.Tools.Common.WeightScale;
using SignalRHubServer;
using Xunit;

namespace CylaLia.Windows.Tests
{
    /// <summary>
    /// The weight-scale control (090's CTWeightScale, through 083's WeightScaleServiceDesktop) against a stand-in of
    /// the CT Gateway's SignalR hub "WeightHub" (an outside server; the members of 017's IWeightHub) on 127.0.0.1,
    /// hosted by stubs/SignalRHubServer in the test's process.
    /// </summary>
    public class WeightScaleTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits, so each test instance gets its own folder.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "cylalia-wmsclient-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds null if the variable was unset; restoring null in Dispose removes the variable
        /// again.
        /// </summary>
        private readonly string _before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public WeightScaleTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _before);
            // The folder may never have been created, hence the existence check; the delete is
            // recursive.
            if (Directory.Exists(_home)) Directory.Delete(_home, true);
        }

        /// <summary>The gateway's weight hub: a scale asked to read continuously sends its weight to the asking client.</summary>
        public class WeightHubStandIn : Hub
        {
            /// <summary>
            /// Each entry is "scaleID:instruction", for example "scale1:StartContinous", the form
            /// the test's assertion matches.
            /// </summary>
            public readonly List<string> Instructions = new List<string>();

            public List<WeightDefinition> GetDevices() => new List<WeightDefinition>();

            public void SendControlInstruction(string scaleID, ControlInstructions controlInstruction)
            {
                Instructions.Add(scaleID + ":" + controlInstruction);
                // Any other instruction is only logged, with no reply.
                if (controlInstruction == ControlInstructions.StartContinous)
                    InvokeClient(ConnectionId, "sendWeight", scaleID, new WeightMeasurement { GrossWeight = 12.5, NetWeight = 12, TarWeight = 0.5, UoM = "kg", SerialNo = "1" });
            }
        }

        [Fact]
        public void TheScaleControlShowsTheWeightTheScaleHubSends()
        {
            // The settings enable the scale and give it the id scale1, which is the id the hub's
            // instruction is checked against.
            File.WriteAllText(CylaLia.Tools.Utils.LocalConfigurationFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"scale\" value=\"true\" /><add key=\"WeightScaleID\" value=\"scale1\" /><add key=\"WeightScaleName\" value=\"Scale 1\" /></appSettings></configuration>");
            // Binding to port 0 lets the system pick a free port; stopping the listener releases
            // it for the hub server.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var hub = new WeightHubStandIn();
            using (var server = new HubServer("http://127.0.0.1:" + port + "/"))
            {
                server.MapHub("WeightHub", hub);
                server.Start();
                // The scale service's address as the WMS settings give it (WeightScaleServiceAdress).
                WeightScaleSettings.Manager.RefreshManager();
                WeightScaleSettings.Manager.ServiceAdressIP = "127.0.0.1:" + port;
                WeightScaleManager.Manager.RefreshManager();
                // The refresh above opens the connection, so the hub must already be listening.
                Assert.True(WeightScaleManager.Manager.WeightScaleService.Connected);

                using (var form = new Form())
                {
                    var scale = new CTWeightScale(1, 1);
                    form.Controls.Add(scale);
                    form.Show();
                    var labels = Descendants<Label>(scale).ToList();
                    var until = DateTime.Now.AddSeconds(15);
                    // The control sets the gross, net and unit labels in that order, each through Invoke: the wait
                    // is for the last of them.
                    while (!labels.Any(l => l.Name == "lblUoM" && l.Text == "kg") && DateTime.Now < until)
                    {
                        // DoEvents pumps the form's messages so that the control's Invoke calls
                        // run on this thread; after 15 s the asserts report whatever is still
                        // missing.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    Assert.Contains("scale1:StartContinous", hub.Instructions);
                    Assert.Contains(labels, l => l.Name == "lblGrossWeight" && l.Text == "12.5");
                    Assert.Contains(labels, l => l.Name == "lblNetWeight" && l.Text == "12");
                    Assert.Contains(labels, l => l.Name == "lblUoM" && l.Text == "kg");
                }
                WeightScaleManager.Manager.WeightScaleService.Disconnect();
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and lazily, yielding every matching control at any
        /// depth, parents before their children.
        /// </summary>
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
