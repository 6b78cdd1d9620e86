/*
 * Declares a depreciation type pool with a settable code and description, plus XML round-trip
 * methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationTypePool : IDisposable, IBaseSap	{			
	string Code {get;set;}
	string Description {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
