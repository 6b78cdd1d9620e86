/*
 * Declares a dimension whose code and name are read-only. IsActive and the description can be set,
 * and UserFields gives read access to a Fields object.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface Dimension : IDisposable, IBaseSap	{			
	int DimensionCode {get;}
	string DimensionName {get;}
	BoYesNoEnum IsActive {get;set;}
	string DimensionDescription {get;set;}
	Fields UserFields {get;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
