/*
 * Cost element service: AddCostElement returns a CostElementParams key of the type GetCostElement
 * and DeleteCostElement take, UpdateCostElement takes the full element, and GetCostElementList
 * returns keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostElementService : IDisposable, IBaseSap
    {

        object GetDataInterface(CostElementServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(String bstrFileName);
        object GetDataInterfaceFromXMLString(String bstrXMLString);
        CostElement GetCostElement(CostElementParams pICostElementParams);
        CostElementParams AddCostElement(CostElement pICostElement);
        void UpdateCostElement(CostElement pICostElement);
        void DeleteCostElement(CostElementParams pICostElementParams);
        CostElementsParams GetCostElementList();
    }
}
