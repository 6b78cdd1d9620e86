/*
 * Declares the read, add, update and list operations on resource capacity entries. No delete is
 * declared. GetListWithFilter narrows the list by the Code, Warehouse, Date and Type set on a
 * ResourceCapacityWithFilterParams.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceCapacitiesService : System.IDisposable , IBaseSap
    {
        object GetDataInterface(ResourceCapacitiesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        ResourceCapacity Get(ResourceCapacityParams pIResourceCapacityParams);
        ResourceCapacityParams Add(ResourceCapacity pIResourceCapacity);
        void Update(ResourceCapacity pIResourceCapacity);
        ResourceCapacityParamsCollection GetList();
        ResourceCapacityParamsCollection GetListWithFilter(ResourceCapacityWithFilterParams pIResourceCapacityWithFilterParams);
    }
}
