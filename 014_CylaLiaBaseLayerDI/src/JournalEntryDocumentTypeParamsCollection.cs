/*
 * Declares a collection of document type params. Its non-generic GetEnumerator lets it drive a
 * foreach, Item takes an object index, and Add returns the new params object for filling.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using System.Collections.Generic;


    [SAP()]
	public interface JournalEntryDocumentTypeParamsCollection: System.IDisposable, IBaseSap
	{
		int Count {get;}
		System.Collections.IEnumerator GetEnumerator();
		JournalEntryDocumentTypeParams Item(object vtIndex);
		JournalEntryDocumentTypeParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
