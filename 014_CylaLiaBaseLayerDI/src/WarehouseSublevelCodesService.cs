using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WarehouseSublevelCodesService : IDisposable, IBaseSap
    {
        object GetDataInterface(WarehouseSublevelCodesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        WarehouseSublevelCode Get(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams);
        WarehouseSublevelCodeParams Add(WarehouseSublevelCode pIWarehouseSublevelCode);
        void Update(WarehouseSublevelCode pIWarehouseSublevelCode);
        /// <summary>
        /// Delete takes the params key, while Update takes the full code object.
        /// </summary>
        void Delete(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams);
        /// <summary>
        /// Returns keys only; fetch each full code with Get.
        /// </summary>
        WarehouseSublevelCodeCollectionParams GetList();
    }
}
