/*
 * Declares an enumerable, object-indexed list of DiscountLine entries, with Add, Remove and XML
 * export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DiscountLines : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DiscountLine Item(object vtIndex);
	DiscountLine Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void Remove(object vtIndex);
}
}
