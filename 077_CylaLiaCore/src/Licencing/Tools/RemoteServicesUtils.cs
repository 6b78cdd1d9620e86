/*
 * Builds preconfigured WCF HTTP bindings with fixed one-minute send, open and close timeouts, a
 * ten-minute receive timeout, cookies off and UTF-8 text encoding. Each call creates and returns a
 * new binding, so a caller can change its copy without affecting anyone else's. Both factories are
 * marked for PostSharp logging.
 */
using System;
using System.ServiceModel;
using System.Text;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Licencing.Tools
{
    internal class RemoteServicesUtils
    {
        [Log(AttributeExclude = false)]
        internal static WSHttpBinding CreateDefaultWsHttpBinding()
        {
            // The WS binding keeps a small limit of 65536 bytes per received message, so any
            // larger reply fails. It also turns transaction flow off and routes through the system
            // default proxy.
            var wSHttpBinding = new WSHttpBinding
            {
                SendTimeout = TimeSpan.FromMinutes(1),
                OpenTimeout = TimeSpan.FromMinutes(1),
                CloseTimeout = TimeSpan.FromMinutes(1),
                ReceiveTimeout = TimeSpan.FromMinutes(10),
                AllowCookies = false,
                BypassProxyOnLocal = false,
                TransactionFlow = false,
                MaxBufferPoolSize = 524288,
                MaxReceivedMessageSize = 65536,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                UseDefaultWebProxy = true
            };

            return wSHttpBinding;
        }

        [Log(AttributeExclude = false)]
        internal static BasicHttpBinding CreateDefaultBasicHttpBinding()
        {
            // Unlike the WS binding, this one allows messages and a buffer pool of up to 2,000,000
            // bytes and buffers each whole message. It also skips the system default proxy.
            var basicHttpBinding = new BasicHttpBinding
            {
                SendTimeout = TimeSpan.FromMinutes(1),
                OpenTimeout = TimeSpan.FromMinutes(1),
                CloseTimeout = TimeSpan.FromMinutes(1),
                ReceiveTimeout = TimeSpan.FromMinutes(10),
                AllowCookies = false,
                BypassProxyOnLocal = false,
                MaxBufferPoolSize = 2000000,
                MaxReceivedMessageSize = 2000000,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = false,
            };

            return basicHttpBinding;
        }
    }
}
