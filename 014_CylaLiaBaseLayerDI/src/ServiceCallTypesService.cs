using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The enum parameter is ServiceCallTypesServiceDataInterfaces, not the status enum; passing
    /// the wrong family of values will not match. The returned Object must be cast by the caller.
    /// Add returns the params that key the new type.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access a service call type in SAP Business One.
    public interface ServiceCallTypesService : IDisposable, IBaseSap
    {
        //Returns a service call type parameter, service call type parameter  collection, or a specific service call type data interface.
        Object GetDataInterface(ServiceCallTypesServiceDataInterfaces enumMSDI);

        //Fills in the service call type interface objects with an XML representation of these objects from an XML file.
        Object GetDataInterfaceFromXMLFile(String bstrFileName);

        //Fills in the service call type interface objects with an XML representation of these objects from an XML string.
        Object GetDataInterfaceFromXMLString(String bstrXMLString);

        //Adds a new service call type to the service call type collection.
        ServiceCallTypeParams AddServiceCallType(ServiceCallType pIServiceCallType);

        //Updates the current service call type in SAP Business One.
        void UpdateServiceCallType(ServiceCallType pIServiceCallType);

        //Deletes a specific service call type from SAP Business One and from the service call type collection.
        void DeleteServiceCallType(ServiceCallTypeParams pIServiceCallTypeParams);

        //Retrieves the properties of a specific service call type from SAP Business One.  The type is specified by service call type parameters.
        ServiceCallType GetServiceCallType(ServiceCallTypeParams pIServiceCallTypeParams);

        //Retrieves service call types from SAP Business One.
        ServiceCallTypeParamsCollection GetServiceCallTypeList();
    }
}
