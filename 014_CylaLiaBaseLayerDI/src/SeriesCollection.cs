/*
 * Declares an enumerable list of Series records with Count, Item, Add and XML output;
 * SeriesService.GetDocumentSeries returns one.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SeriesCollection : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		Series Item(object vtIndex);
		Series Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
