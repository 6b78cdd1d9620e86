/*
 * Declares the get, add, update, delete and list operations for resource groups. Get and Delete
 * take a ResourceGroupParams key, Add returns one, and Update takes the full ResourceGroup. Data
 * objects come from GetDataInterface or from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceGroupsService : System.IDisposable , IBaseSap
    {
        object GetDataInterface(ResourceGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        ResourceGroup Get(ResourceGroupParams pIResourceGroupParams);
        ResourceGroupParams Add(ResourceGroup pIResourceGroup);
        void Update(ResourceGroup pIResourceGroup);
        void Delete(ResourceGroupParams pIResourceGroupParams);
        ResourceGroupParamsCollection GetList();
    }
}
