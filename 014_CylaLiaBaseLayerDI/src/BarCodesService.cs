/*
 * Declares barcode operations keyed by BarCodeParams. Add returns the key for a new BarCode, Get
 * and Delete take a key, and Update takes the full BarCode. GetList returns a
 * BarCodeParamsCollection and takes no filter.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    public enum BarCodesServiceDataInterfaces
	{
		bsBarCode = 0,
		bsBarCodeParamsCollection,
		bsBarCodeParams,
	} 

    [SAP]
    public interface BarCodesService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BarCodesServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        
        BarCode Get(BarCodeParams pIBarcodeParams);

        BarCodeParams Add(BarCode pIBarcode);
        
        void Update(BarCode pIBarcode);
        
        void Delete(BarCodeParams pIBarcodeParams);
        
        BarCodeParamsCollection GetList();
    }
}
