using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CylaLia.Scales.Events;
using CylaLia.Scales.Radwag.Settings;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.Scales.Tests
{
    public class ScaleTests
    {
        /// <summary>
        /// Plays a Radwag scale on 127.0.0.1: answers each command line with the reply given for it.
        /// </summary>
        private sealed class ScaleStandIn : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, and Settings reads the chosen port back
            /// from LocalEndpoint, so tests never clash over a fixed port.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread _thread;
            public readonly List<string> Commands = new List<string>();

            public ScaleStandIn(Dictionary<string, string> replies)
            {
                _listener.Start();
                _thread = new Thread(() =>
                {
                    try
                    {
                        using (var client = _listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            // Each Read is taken as one whole command. A reply is found only when
                            // a command arrives in a single read, matched exactly, including its
                            // "\r\n".
                            var buffer = new byte[256];
                            int n;
                            // Read returns 0 when the scale closes the connection, which ends the
                            // loop.
                            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                var command = Encoding.ASCII.GetString(buffer, 0, n);
                                // The lock is there because this thread adds to Commands while the
                                // test thread may read it.
                                lock (Commands) Commands.Add(command);
                                string reply;
                                // Commands with no entry get no reply, but they are still
                                // recorded.
                                if (replies.TryGetValue(command, out reply))
                                {
                                    var bytes = Encoding.ASCII.GetBytes(reply);
                                    stream.Write(bytes, 0, bytes.Length);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // the scale is switched off when the test ends
                    }
                }) { IsBackground = true };
                _thread.Start();
            }

            /// <summary>
            /// A new dictionary is built on every access, so callers may change it freely.
            /// </summary>
            public Dictionary<string, string> Settings => new Dictionary<string, string>
            {
                [TcpScaleSettings.KeyScaleIPAddress] = "127.0.0.1",
                [TcpScaleSettings.KeyScaleIPPort] = ((IPEndPoint)_listener.LocalEndpoint).Port.ToString()
            };

            /// <summary>
            /// Stopping the listener makes a pending AcceptTcpClient throw, and the thread's catch
            /// swallows that.
            /// </summary>
            public void Dispose()
            {
                _listener.Stop();
            }
        }

        private static BaseScale ConnectedScale(ScaleStandIn standIn)
        {
            RootWorkItem.Services.Remove<BaseScale>();
            return ScaleFactory.GetScale(SupportedScales.Radwag, ConnectionInterface.Tcp, standIn.Settings);
        }

        [Fact]
        public void RadwagScaleReportsTheStableWeight()
        {
            // Radwag answer: "SI", stability and sign columns, a 9-character value and the unit.
            using (var standIn = new ScaleStandIn(new Dictionary<string, string> { ["SI\r\n"] = "SI   -   12.345 kg \r\n" }))
            {
                var scale = ConnectedScale(standIn);
                try
                {
                    // The factory keeps the scale as the one service the client uses.
                    Assert.Same(scale, RootWorkItem.Services.Get<BaseScale>());
                    // "-" and "12.345" give -12.345, compared to 6 decimal places.
                    Assert.Equal(-12.345, scale.GetStableWeight(), 6);
                }
                finally
                {
                    // The service is removed before the scale is disposed, so no disposed scale
                    // stays kept as the service.
                    RootWorkItem.Services.Remove<BaseScale>();
                    scale.Dispose();
                }
            }
        }

        [Fact]
        public void ScaleTestReadsTheTypedConnectionWhenAScaleIsAlreadyKept()
        {
            using (var first = new ScaleStandIn(new Dictionary<string, string> { ["SI\r\n"] = "SI        1.000 kg \r\n" }))
            using (var second = new ScaleStandIn(new Dictionary<string, string> { ["SI\r\n"] = "SI        2.000 kg \r\n" }))
            {
                var kept = ConnectedScale(first);
                BaseScale typed = null;
                try
                {
                    // The settings panel's Test passes the typed address and port.
                    typed = ScaleFactory.GetScale(SupportedScales.Radwag, ConnectionInterface.Tcp, second.Settings);
                    Assert.Equal(2.0, typed.GetStableWeight(), 6);
                }
                finally
                {
                    RootWorkItem.Services.Remove<BaseScale>();
                    kept.Dispose();
                    // The factory may hand back the kept scale itself. This check keeps it from
                    // being disposed twice.
                    if (typed != null && typed != kept)
                        typed.Dispose();
                }
            }
        }

        [Fact]
        public void TareOutOfRangeIsReportedAsAScaleError()
        {
            // Both reply lines go out in one write, so the scale has to split the lines itself.
            // The error must be reported from that reply.
            using (var standIn = new ScaleStandIn(new Dictionary<string, string> { ["T\r\n"] = "T A\r\nT v\r\n" }))
            {
                var scale = ConnectedScale(standIn);
                try
                {
                    string error = null;
                    using (var raised = new ManualResetEventSlim())
                    {
                        // The event may be raised on another thread. The error is assigned before
                        // Set, so it is visible once Wait returns.
                        scale.ScaleError += (s, e) => { error = e.ErrorMessage; raised.Set(); };
                        scale.Tare();
                        Assert.True(raised.Wait(TimeSpan.FromSeconds(5)));
                    }
                    Assert.Equal("Tare range exceeded", error);
                }
                finally
                {
                    RootWorkItem.Services.Remove<BaseScale>();
                    scale.Dispose();
                }
            }
        }

        [Fact]
        public void SerialScaleWhosePortCannotBeOpenedReportsNoWeight()
        {
            RootWorkItem.Services.Remove<BaseScale>();
            var settings = new Dictionary<string, string>
            {
                [RS232ScaleSettings.KeyScaleComPort] = "/dev/no-such-scale",
                [RS232ScaleSettings.KeyScaleBaudRate] = "9600",
                [RS232ScaleSettings.KeyScaleParity] = Parity.None.ToString(),
                [RS232ScaleSettings.KeyScaleStopBits] = StopBits.One.ToString(),
                [RS232ScaleSettings.KeyScaleDataBits] = "8",
            };
            var scale = ScaleFactory.GetScale(SupportedScales.Radwag, ConnectionInterface.RS232, settings);
            try
            {
                // A port that cannot be opened yields -3 from GetStableWeight rather than an
                // exception reaching the caller.
                Assert.Equal(-3, scale.GetStableWeight());
            }
            finally
            {
                RootWorkItem.Services.Remove<BaseScale>();
                scale.Dispose();
            }
        }
    }
}
