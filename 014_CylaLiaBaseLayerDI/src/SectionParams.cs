/*
 * Declares the key object for a section. AbsEntry is settable here to name a section, while Code
 * and Description are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SectionParams : IDisposable, IBaseSap
	{
		int AbsEntry { get; set; }
		string Code { get; }
		string Description { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
