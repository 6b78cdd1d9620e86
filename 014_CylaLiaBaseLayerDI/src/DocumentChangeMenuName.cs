/*
 * Declares a document, its subtype and a changed menu name as three settable strings, with XML
 * round-trip methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentChangeMenuName : IDisposable, IBaseSap	{			
	string DocumentSubType {get;set;}
	string Document {get;set;}
	string ChangedMenuName {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
