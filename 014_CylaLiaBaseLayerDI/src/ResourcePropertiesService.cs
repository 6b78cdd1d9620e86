/*
 * Declares the get, update and list operations for resource properties. With no Add or Delete, and
 * Name as ResourceProperty's only settable field, callers can only rename existing properties
 * fetched by a ResourcePropertyParams key.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourcePropertiesService : System.IDisposable , IBaseSap
    {
        object GetDataInterface(ResourcePropertiesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName );
        object GetDataInterfaceFromXMLString(string bstrXMLString );
        ResourceProperty Get(ResourcePropertyParams pIResourcePropertyParams);
        void Update(ResourceProperty pIResourceProperty);
        ResourcePropertyParamsCollection GetList();
    }
}
