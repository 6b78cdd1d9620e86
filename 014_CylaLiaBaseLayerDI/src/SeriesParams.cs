/*
 * Declares the key for one series: a settable Series number that GetSeries and RemoveSeries take
 * and AddSeries returns.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SeriesParams : IDisposable, IBaseSap
	{
		int Series { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
