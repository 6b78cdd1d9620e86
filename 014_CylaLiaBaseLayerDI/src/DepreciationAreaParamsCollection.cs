/*
 * Declares an enumerable list of DepreciationAreaParams with an object-indexed Item and an Add
 * method. It can write itself to XML, but it has no method to read XML back.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationAreaParamsCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DepreciationAreaParams Item(object vtIndex);
	DepreciationAreaParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
