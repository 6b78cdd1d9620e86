/*
 * Declares a section data object with a read-only AbsEntry and editable Code, Description and
 * ECode, convertible to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface Section : IDisposable, IBaseSap
	{
		int AbsEntry { get; }
		string Code { get; set; }
		string Description { get; set; }
		string ECode { get; set; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
