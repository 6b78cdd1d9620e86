/*
 * Declares add, get, update, delete and list operations for bin location attributes. Add returns
 * the BinLocationAttributeParams key that Get and Delete accept. Data interfaces come from the
 * enum, numbered 0 to 2, or from an XML file or string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    public enum BinLocationAttributesServiceDataInterfaces
	{
		blasBinLocationAttribute = 0,
		blasBinLocationAttributeCollectionParams,
		blasBinLocationAttributeParams,
	} 

    [SAP]
    public interface BinLocationAttributesService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BinLocationAttributesServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        
        BinLocationAttribute Get(BinLocationAttributeParams pIBinLocationAttributeParams);

        BinLocationAttributeParams Add(BinLocationAttribute pIBinLocationAttribute);
        
        void Update(BinLocationAttribute pIBinLocationAttribute);
        
        void Delete(BinLocationAttributeParams pIBinLocationAttributeParams);
        
        BinLocationAttributeCollectionParams GetList();
    }
}
