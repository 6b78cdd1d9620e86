/*
 * Declares an enumerable list of SeriesLine items. Unlike the other lists in these files, it also
 * has Remove by an object index.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SeriesLines : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		SeriesLine Item(object vtIndex);
		SeriesLine Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void Remove(object vtIndex);
	}
}
