/*
 * Declares a key made of a document and its subtype as settable strings, with XML round-trip
 * methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentTypeParams : IDisposable, IBaseSap	{			
	string DocumentSubType {get;set;}
	string Document {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
