/*
 * Declares an enumerable list of DepreciationTypePoolParams with an object-indexed Item and an Add
 * method. It has XML export but no XML import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationTypePoolParamsCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DepreciationTypePoolParams Item(object vtIndex);
	DepreciationTypePoolParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
