/*
 * Declares an enumerable, object-indexed list of DiscountGroupLine entries. Besides Add, it offers
 * Remove by index and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DiscountGroupLineCollection : IDisposable, IBaseSap	{			
	int Count {get;}
	System.Collections.IEnumerator GetEnumerator();
	DiscountGroupLine Item(object vtIndex);
	DiscountGroupLine Add();
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void Remove(object vtIndex);
}
}
