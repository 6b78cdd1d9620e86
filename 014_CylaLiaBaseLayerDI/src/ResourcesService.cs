/*
 * Declares the get, add, update, delete and list operations for resources, plus CreateLinkedItem.
 * Keyed calls take a ResourceParams, while Add takes a full Resource and returns a ResourceParams.
 * Data objects come from GetDataInterface or XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourcesService : System.IDisposable , IBaseSap
    {
        object GetDataInterface(ResourcesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        Resource Get(ResourceParams pIResourceParams);
        ResourceParams Add(Resource pIResource);
        void Update(Resource pIResource);
        void Delete(ResourceParams pIResourceParams);
        ResourceParamsCollection GetList();
        void CreateLinkedItem(ResourceParams pIResourceParams);
    }
}
