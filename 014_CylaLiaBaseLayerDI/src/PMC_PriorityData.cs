/*
 * One priority entry: a settable int PriorityID and a PriorityName, with methods to write,
 * describe and load it as XML.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_PriorityData : IDisposable, IBaseSap {
		int PriorityID { get; set; }

		string PriorityName { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
