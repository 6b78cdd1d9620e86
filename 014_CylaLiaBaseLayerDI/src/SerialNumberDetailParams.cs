/*
 * Declares the key for one serial number detail: a settable DocEntry that
 * SerialNumberDetailsService.Get takes.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SerialNumberDetailParams : IDisposable, IBaseSap
	{
		int DocEntry { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
