namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages recent-activity records through params objects. Add takes a record and returns
    /// WebClientRecentActivityParams, the type Get and Delete accept, so the result of Add can be
    /// passed straight to them. Update takes the full record.
    /// </summary>
    [SAP()]
    public interface WebClientRecentActivityService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Each GetDataInterface variant returns object, which the caller must cast. The enum below
        /// numbers its three members 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientRecentActivityServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientRecentActivity Get(CylaLia.BaseLayer.DI.WebClientRecentActivityParams pIWebClientRecentActivityParams);

        CylaLia.BaseLayer.DI.WebClientRecentActivityParams Add(CylaLia.BaseLayer.DI.WebClientRecentActivity pIWebClientRecentActivity);

        void Update(CylaLia.BaseLayer.DI.WebClientRecentActivity pIWebClientRecentActivity);

        void Delete(CylaLia.BaseLayer.DI.WebClientRecentActivityParams pIWebClientRecentActivityParams);

        CylaLia.BaseLayer.DI.WebClientRecentActivityParamsCollection GetList();
    }
    
    public enum WebClientRecentActivityServiceDataInterfaces
    {
        
        wcrasWebClientRecentActivity = 0,
        
        wcrasWebClientRecentActivityParamsCollection = 1,
        
        wcrasWebClientRecentActivityParams = 2,
    }
}
