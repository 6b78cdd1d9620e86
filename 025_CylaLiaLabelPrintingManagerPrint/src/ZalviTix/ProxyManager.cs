/*
 * Caches label proxy connectors keyed by URL and hands out connected ones. GetConnection
 * serialises work on one static lock and reuses a cached connector if it is or can be reconnected.
 * Otherwise it drops the connector, builds a new one synchronously through the factory, connects
 * it and caches it. A failed creation is logged and yields null.
 */
using CylaLia.LabelsService.ProxyConnector;
using LabelsProxyConnector;
using NLog;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalviTix
{
    public class ProxyManager
    {
        /// <summary>
        /// Lazily created by the Manager getter and reused afterwards.
        /// </summary>
        private static ProxyManager _emptySerialManager;

        private readonly Dictionary<string, ILabelsProxyConnector> proxyConnections;
        public static object _lock;
        public static object GetInstanceLock()
        {
            if (_lock == null && _lock == null) _lock = new object();
            return _lock;
        }

        public static ProxyManager Manager
        {
            get
            {
                if (_emptySerialManager == null) _emptySerialManager = new ProxyManager();
                return _emptySerialManager;
            }
        }

        public ProxyManager()
        {
            proxyConnections = new Dictionary<string, ILabelsProxyConnector>();
        }
        /// <summary>
        /// Logs and returns null instead of throwing when the factory fails. GetConnection checks
        /// for that null.
        /// </summary>
        async private Task<ILabelsProxyConnector> GetLabelProxyConnectorAsync(string url)
        {
            ILabelsProxyConnector labelsConnectorCore = null;
            var x = new SignallConnectionFactory();
            try
            {
                labelsConnectorCore = await x.Create(url);
            }
            catch (System.Exception e)
            {
                logger.Error("Label gateway Connect Error. " + e.Message);
            }
            return labelsConnectorCore;
        }

        public ILabelsProxyConnector GetConnection(string name)
        {
            ILabelsProxyConnector iLabelsProxyConnector = null;

            lock (GetInstanceLock())
            {
                // When the name is absent, TryGetValue leaves _connector null, and the code falls
                // through to create a connector.
                proxyConnections.TryGetValue(name, out ILabelsProxyConnector _connector);
                if (_connector != null)
                {
                    if (_connector.IsConnected) return _connector;
                    else
                    {
                        // It tries a plain Connect first, then a full Disconnect/Connect cycle.
                        // The entry is removed only if both fail, so a fresh connector replaces it
                        // below.
                        if (_connector.Connect() && _connector.IsConnected) return _connector;
                        else
                        {
                            _connector.Disconnect();
                            if (_connector.Connect() && _connector.IsConnected) return _connector;
                            proxyConnections.Remove(name);
                        }
                    }
                }

                // Blocks on the async factory while holding the lock, so other callers wait until
                // creation finishes.
                Task<ILabelsProxyConnector> task = this.GetLabelProxyConnectorAsync(name);
                task.Wait();
                iLabelsProxyConnector = task.Result;
                // Nothing is cached on failure, so the next call for this name tries creation
                // again.
                if (iLabelsProxyConnector == null) return null;
                iLabelsProxyConnector.Connect();
                // Add cannot hit a duplicate key here, because the name was either absent or just
                // removed.
                proxyConnections.Add(name, iLabelsProxyConnector);
            }
            return iLabelsProxyConnector;
        }

        protected Logger logger = LogManager.GetLogger("ProxyLogger");

    }
}
