/*
 * Declares an enumerable list of DimensionParams with an object-indexed Item and an Add method,
 * plus XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DimensionsParams : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DimensionParams Item(object vtIndex);
	DimensionParams Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
}
}
