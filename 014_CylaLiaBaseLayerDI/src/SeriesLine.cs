/*
 * Declares one line of a series with settable Prefix, FirstNum and LastNum, while Series and
 * NextNum are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SeriesLine : IDisposable, IBaseSap
	{
		int Series { get; }
		string Prefix { get; set; }
		int FirstNum { get; set; }
		int NextNum { get; }
		int LastNum { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
