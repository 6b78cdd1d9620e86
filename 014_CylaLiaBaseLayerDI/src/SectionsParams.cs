/*
 * Declares an enumerable list of section key objects, with Count, Item by an object index, Add and
 * XML output.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SectionsParams : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		SectionParams Item(object vtIndex);
		SectionParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
