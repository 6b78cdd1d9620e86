using System.Collections.Generic;

namespace CylaLia.LabelsService.ProxyConnector
{
    /// <summary>
    /// A connection to the CT Gateway's SignalR hub "LabelHub" (SignallConnectionFactory makes one).
    /// </summary>
    public interface ILabelsProxyConnector
    {
        bool IsConnected { get; }

        bool Connect();

        void Disconnect();

        /// <summary>Tells the gateway that the report files (paths relative to the Reports folder) changed.</summary>
        void NotificatifyOfTemplateChanges(List<string> templateIds);
    }
}
