/*
 * Declares the key for an origin: OriginID is settable here to name the record, and Name is
 * read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallOriginParams : IDisposable, IBaseSap
	{
		int OriginID { get; set; }
		string Name { get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
