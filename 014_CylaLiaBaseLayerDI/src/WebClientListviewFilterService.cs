namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages list-view filters through params objects. Add takes a filter and returns
    /// WebClientListviewFilterParams, the type Get and Delete take, so the result of Add can go
    /// straight back into them. Update takes the whole filter, and GetList returns the params
    /// collection.
    /// </summary>
    [SAP()]
    public interface WebClientListviewFilterService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Each GetDataInterface variant returns object, which callers must cast before use. The
        /// enum below has three members, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientListviewFilterServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientListviewFilter Get(CylaLia.BaseLayer.DI.WebClientListviewFilterParams pIWebClientListviewFilterParams);

        CylaLia.BaseLayer.DI.WebClientListviewFilterParams Add(CylaLia.BaseLayer.DI.WebClientListviewFilter pIWebClientListviewFilter);

        void Update(CylaLia.BaseLayer.DI.WebClientListviewFilter pIWebClientListviewFilter);

        void Delete(CylaLia.BaseLayer.DI.WebClientListviewFilterParams pIWebClientListviewFilterParams);

        CylaLia.BaseLayer.DI.WebClientListviewFilterParamsCollection GetList();
    }
    
    public enum WebClientListviewFilterServiceDataInterfaces
    {
        
        wclfsWebClientListviewFilter = 0,
        
        wclfsWebClientListviewFilterParamsCollection = 1,
        
        wclfsWebClientListviewFilterParams = 2,
    }
}
