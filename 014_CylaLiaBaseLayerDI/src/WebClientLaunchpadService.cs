namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages launchpads through params objects. Add takes a launchpad and returns
    /// WebClientLaunchpadParams, which Get and Delete accept, so the result of Add can be fed
    /// straight back in. Update takes the full launchpad, and GetList yields params.
    /// </summary>
    [SAP()]
    public interface WebClientLaunchpadService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Because GetDataInterface returns object, the caller must cast the result. The enum below
        /// offers three members, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientLaunchpadServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientLaunchpad Get(CylaLia.BaseLayer.DI.WebClientLaunchpadParams pIWebClientLaunchpadParams);

        CylaLia.BaseLayer.DI.WebClientLaunchpadParams Add(CylaLia.BaseLayer.DI.WebClientLaunchpad pIWebClientLaunchpad);

        void Update(CylaLia.BaseLayer.DI.WebClientLaunchpad pIWebClientLaunchpad);

        void Delete(CylaLia.BaseLayer.DI.WebClientLaunchpadParams pIWebClientLaunchpadParams);

        CylaLia.BaseLayer.DI.WebClientLaunchpadParamsCollection GetList();
    }
    
    public enum WebClientLaunchpadServiceDataInterfaces
    {
        
        wclsWebClientLaunchpad = 0,
        
        wclsWebClientLaunchpadParamsCollection = 1,
        
        wclsWebClientLaunchpadParams = 2,
    }
}
