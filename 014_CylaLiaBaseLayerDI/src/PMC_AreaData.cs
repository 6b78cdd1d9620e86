/*
 * One area entry: a settable int AreaID and an AreaName string, which can be written to and loaded
 * from XML.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_AreaData : IDisposable, IBaseSap {
		int AreaID { get; set; }

		string AreaName { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
