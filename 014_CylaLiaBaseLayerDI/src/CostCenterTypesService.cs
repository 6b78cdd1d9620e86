/*
 * Cost center type service. AddCostCenterType returns a CostCenterTypeParams key, the type
 * GetCostCenterType and DeleteCostCenterType take, while updates pass the full CostCenterType.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostCenterTypesService : IDisposable, IBaseSap
    {

        /// <summary>
        /// Returns object, so the caller casts it according to the enum value passed.
        /// </summary>
        object GetDataInterface(CostCenterTypesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(String bstrFileName);
        object GetDataInterfaceFromXMLString(String bstrXMLString);
        CostCenterTypeParams AddCostCenterType(CostCenterType pICostCenterType);
        void UpdateCostCenterType(CostCenterType pICostCenterType);
        void DeleteCostCenterType(CostCenterTypeParams pICostCenterTypeParams);
        CostCenterType GetCostCenterType(CostCenterTypeParams pICostCenterTypeParams);
        CostCenterTypesParams GetCostCenterTypeList();
    }
}
