/*
 * Declares the key for a dimension. The integer DimensionCode can be set, and DimensionName can
 * only be read.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DimensionParams : IDisposable, IBaseSap	{			
	int DimensionCode {get;set;}
	string DimensionName {get;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
