using System.Collections.Generic;
using System.Threading.Tasks;
using CylaLia.LabelsService.LabelsClientAPI;
using CylaLia.LabelsService.ProxyConnector;

namespace LabelsProxyConnector
{
    /// <summary>
    /// Makes the connector to the gateway hub at an address: 065's SignalR client (LabelsConnector, hub "LabelHub"),
    /// not yet connected.
    /// </summary>
    public class SignallConnectionFactory
    {
        public Task<ILabelsProxyConnector> Create(string url)
        {
            // The task is already complete and nothing is connected yet; the caller still has to
            // call Connect.
            return Task.FromResult<ILabelsProxyConnector>(new SignallConnection(new LabelsConnector(url)));
        }

        /// <summary>
        /// Each member passes straight through to the LabelsConnector.
        /// </summary>
        private class SignallConnection : ILabelsProxyConnector
        {
            private readonly LabelsConnector connector;

            public SignallConnection(LabelsConnector connector)
            {
                this.connector = connector;
            }

            public bool IsConnected => connector.IsConnected;

            public bool Connect() => connector.Connect();

            public void Disconnect() => connector.Disconnect();

            public void NotificatifyOfTemplateChanges(List<string> templateIds) => connector.NotificatifyOfTemplateChanges(templateIds);
        }
    }
}
