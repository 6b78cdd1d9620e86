/*
 * Declares bin location operations. Add returns the BinLocationParams key of a new BinLocation,
 * Get and Delete take such a key, Update takes the full record, and GetList returns a
 * BinLocationCollectionParams. Data interfaces come from the enum or from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	public enum BinLocationsServiceDataInterfaces
	{
		blcsBinLocation = 0,
		blcsBinLocationCollectionParams,
		blcsBinLocationParams,
	} 
    
    [SAP]
    public interface BinLocationsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BinLocationsServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        
        BinLocation Get(BinLocationParams pIBinLocationParams);
        
        BinLocationParams Add(BinLocation pIBinLocation);
        
        void Update(BinLocation pIBinLocation);
        
        void Delete(BinLocationParams pIBinLocationParams);
        
        BinLocationCollectionParams GetList();
    }
}
