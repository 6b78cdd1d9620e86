using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.LabelsService.LabelsClientAPI.Tests
{
    public class LabelsConnectorTests
    {
        [Fact]
        public void ConnectsToHubAtGivenAddressListsDevicesAndSendsPrint()
        {
            using (var hub = new CylaLia.LabelsService.Hub.LabelHub())
            {
                // The address as a setting holds it, without a scheme: Connect puts http:// before it.
                var connector = new LabelsConnector(hub.Address) { Timeout = TimeSpan.FromSeconds(20) };
                Assert.True(connector.Connect());
                Assert.Equal("http://" + hub.Address, connector.Address);

                var devices = connector.GetDevices().Result;
                Assert.Equal("LabelHub", Assert.Single(devices).Name);

                connector.Print("P1", new List<string> { "<Report/>" }, new List<string> { "<RunParameters/>" });
                JObject print;
                // The hub records other invocations too, so entries are taken until the Print call
                // arrives; each take waits up to 10 s.
                do Assert.True(hub.Invocations.TryTake(out print, 10000)); while ((string)print["M"] != "Print");
                Assert.Equal("LabelHub", (string)print["H"]);
                // The arguments arrive as one JSON array: the first argument, then the two lists
                // in the order given.
                Assert.Equal("[\"P1\",[\"<Report/>\"],[\"<RunParameters/>\"]]", print["A"].ToString(Newtonsoft.Json.Formatting.None));

                connector.Disconnect();
                Assert.False(connector.IsConnected);
            }
        }

        [Fact]
        public void WithoutAHubConnectFailsAndCallsDoNothing()
        {
            // Binding port 0 and stopping again yields a port that nothing listens on, so Connect
            // must fail.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var connector = new LabelsConnector("http://127.0.0.1:" + port) { Timeout = TimeSpan.FromSeconds(20) };
            Assert.False(connector.Connect());
            // After a failed connect, GetDevices gives an empty list and Print does nothing.
            // Disconnect may be called twice.
            Assert.Empty(connector.GetDevices().Result);
            connector.Print("P1", new List<string>(), new List<string>());
            connector.Disconnect();
            connector.Disconnect();
        }
    }
}
