/*
 * Declares a key made of a document, its subtype and a series number, all settable, with XML
 * round-trip methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentSeriesParams : IDisposable, IBaseSap	{			
	string DocumentSubType {get;set;}
	string Document {get;set;}
	int Series {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
