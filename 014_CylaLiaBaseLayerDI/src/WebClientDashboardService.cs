namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages dashboards through params objects. Add takes a dashboard and returns
    /// WebClientDashboardParams, the type that Get and Delete expect. Update takes the full
    /// dashboard, and GetList yields the params collection.
    /// </summary>
    [SAP()]
    public interface WebClientDashboardService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// All three GetDataInterface variants return object, so callers cast the result before
        /// use. The enum below lists three choices, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientDashboardServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientDashboard Get(CylaLia.BaseLayer.DI.WebClientDashboardParams pIWebClientDashboardParams);

        CylaLia.BaseLayer.DI.WebClientDashboardParams Add(CylaLia.BaseLayer.DI.WebClientDashboard pIWebClientDashboard);

        void Update(CylaLia.BaseLayer.DI.WebClientDashboard pIWebClientDashboard);

        void Delete(CylaLia.BaseLayer.DI.WebClientDashboardParams pIWebClientDashboardParams);

        CylaLia.BaseLayer.DI.WebClientDashboardParamsCollection GetList();
    }
    
    public enum WebClientDashboardServiceDataInterfaces
    {
        
        wcdsWebClientDashboard = 0,
        
        wcdsWebClientDashboardParamsCollection = 1,
        
        wcdsWebClientDashboardParams = 2,
    }
}
