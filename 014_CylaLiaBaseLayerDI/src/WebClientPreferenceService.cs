namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages preferences through params objects. Add takes a preference and returns
    /// WebClientPreferenceParams, which Get and Delete accept, so the result of Add can be fed
    /// straight back in. Update takes the whole preference.
    /// </summary>
    [SAP()]
    public interface WebClientPreferenceService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// GetDataInterface returns object, so the caller must cast the result. The enum below has
        /// three members, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientPreferenceServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientPreference Get(CylaLia.BaseLayer.DI.WebClientPreferenceParams pIWebClientPreferenceParams);

        CylaLia.BaseLayer.DI.WebClientPreferenceParams Add(CylaLia.BaseLayer.DI.WebClientPreference pIWebClientPreference);

        void Update(CylaLia.BaseLayer.DI.WebClientPreference pIWebClientPreference);

        void Delete(CylaLia.BaseLayer.DI.WebClientPreferenceParams pIWebClientPreferenceParams);

        CylaLia.BaseLayer.DI.WebClientPreferenceParamsCollection GetList();
    }
    
    public enum WebClientPreferenceServiceDataInterfaces
    {
        
        wcpsWebClientPreference = 0,
        
        wcpsWebClientPreferenceParamsCollection = 1,
        
        wcpsWebClientPreferenceParams = 2,
    }
}
