/*
 * Declares an enumerable list of DepreciationTypeParams with an object-indexed Item and an Add
 * method. It has XML export but no XML import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationTypeParamsCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DepreciationTypeParams Item(object vtIndex);
	DepreciationTypeParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
