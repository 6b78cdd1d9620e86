/*
 * Declares only Get, Update and GetList for bin location fields, with no Add or Delete. Through
 * this interface, fields can be read and edited but not created or removed.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	public enum BinLocationFieldsServiceDataInterfaces
	{
		blfsBinLocationField = 0,
		blfsBinLocationFieldCollectionParams,
		blfsBinLocationFieldParams,
	} 

    [SAP]
    public interface BinLocationFieldsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BinLocationFieldsServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        BinLocationField Get(BinLocationFieldParams pIBinLocationFieldParams);

        void Update(BinLocationField pIBinLocationField);
        
        BinLocationFieldCollectionParams GetList();
    }
}
