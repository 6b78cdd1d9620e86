/*
 * Declares the key for a depreciation area. Code can be set, Description can only be read, and XML
 * round-trip methods are included.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationAreaParams : IDisposable, IBaseSap	{			
	string Code {get;set;}
	string Description {get;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
