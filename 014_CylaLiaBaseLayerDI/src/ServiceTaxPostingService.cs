using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Posting works per document: the usual pattern is to list candidates with
    /// GetTaxableDeliveries, then call PostServiceTax for each params item. Its enum has only
    /// params and collection values; there is no record object.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to issue a service request to the server for posting the corrective service tax for Goods Delivery or Goods Return objects.
    public interface ServiceTaxPostingService : IDisposable, IBaseSap
    {
        //Returns a  ServiceTaxPostingParams  object or a  ServiceTaxPostingParamsCollection  object.
        Object GetDataInterface(ServiceTaxPostingServiceDataInterfaces enumMSDI);

        //Loads a  ServiceTaxPostingParams  object or retrieves the  ServiceTaxPostingParamsCollection  object from an  XML  file.
        Object GetDataInterfaceFromXMLFile(String bstrFileName);

        //Loads a  ServiceTaxPostingParams  object or retrieves the  ServiceTaxPostingParamsCollection  object from an  XML  string.
        Object GetDataInterfaceFromXMLString(String bstrXMLString);

        //Posts the corrective service tax for the delivery or return specified by the parameters.
        void PostServiceTax(ServiceTaxPostingParams pIServiceTaxPostingParams);

        //Retrieves a collection of delivery or return objects.
        ServiceTaxPostingParamsCollection GetTaxableDeliveries();
    }
}
