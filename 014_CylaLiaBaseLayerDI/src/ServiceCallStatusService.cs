using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// GetDataInterface returns Object, so the caller must cast the result to the type that matches
    /// the enum value it passed. AddServiceCallStatus returns the params that key the new record;
    /// keep them for later get or delete calls. Update takes the full status object, while delete
    /// and get take only the params.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access service call status in SAP Business One.
    public interface ServiceCallStatusService : IDisposable, IBaseSap
    {
        //Returns a service call status parameters, service call status parameters  collection, or a specific service call status data interface.
        Object GetDataInterface(ServiceCallStatusServiceDataInterfaces enumMSDI);

        //Fills in the service call status interface objects with an XML representation of these objects from an XML file.
        Object GetDataInterfaceFromXMLFile(String bstrFileName);

        //Fills in the service call status interface objects with an XML representation of these objects from an  XML string.
        Object GetDataInterfaceFromXMLString(String bstrXMLString);

        //Adds a new service call status to the service call status collection.
        ServiceCallStatusParams AddServiceCallStatus(ServiceCallStatus pIServiceCallStatus);

        //Updates the current service call status in SAP Business One and in the service call status collection.
        void UpdateServiceCallStatus(ServiceCallStatus pIServiceCallStatus);

        //Deletes a specific service call  status from SAP Business One and from the service call status collection.
        void DeleteServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams);

        //Retrieves a specific service call status from SAP Business One. The status is specified by service call status parameters.
        ServiceCallStatus GetServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams);

        //Retrieves service call status from SAP Business One.
        ServiceCallStatusParamsCollection GetServiceCallStatusList();
    }
}
