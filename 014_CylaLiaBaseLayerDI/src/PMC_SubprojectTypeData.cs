/*
 * One subproject type entry: a settable int SubprojectTypeID and a SubprojectTypeName, which can
 * be written to and loaded from XML files and strings.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_SubprojectTypeData : IDisposable, IBaseSap {
		int SubprojectTypeID { get; set; }

		string SubprojectTypeName { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
