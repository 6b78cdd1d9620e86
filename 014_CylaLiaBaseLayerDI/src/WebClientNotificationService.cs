namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages notifications through params objects. Add takes a notification and returns
    /// WebClientNotificationParams, the type Get and Delete accept, so the result of Add can be
    /// passed straight back. Update takes the full notification.
    /// </summary>
    [SAP()]
    public interface WebClientNotificationService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// GetDataInterface returns object, so the caller must cast the result. The enum below
        /// offers three values, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientNotificationServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientNotification Get(CylaLia.BaseLayer.DI.WebClientNotificationParams pIWebClientNotificationParams);

        CylaLia.BaseLayer.DI.WebClientNotificationParams Add(CylaLia.BaseLayer.DI.WebClientNotification pIWebClientNotification);

        void Update(CylaLia.BaseLayer.DI.WebClientNotification pIWebClientNotification);

        void Delete(CylaLia.BaseLayer.DI.WebClientNotificationParams pIWebClientNotificationParams);

        CylaLia.BaseLayer.DI.WebClientNotificationParamsCollection GetList();
    }
    
    public enum WebClientNotificationServiceDataInterfaces
    {
        
        wcnsWebClientNotification = 0,
        
        wcnsWebClientNotificationParamsCollection = 1,
        
        wcnsWebClientNotificationParams = 2,
    }
}
