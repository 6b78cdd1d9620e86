/*
 * Declares a key like DocumentSeriesParams that adds an integer User alongside the document,
 * subtype and series.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DocumentSeriesUserParams : IDisposable, IBaseSap	{			
	int User {get;set;}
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
