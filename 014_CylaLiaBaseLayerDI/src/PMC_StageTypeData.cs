/*
 * One stage type entry: a settable int StageID plus StageName and StageDescription strings, which
 * can be written to or loaded from XML.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_StageTypeData : IDisposable, IBaseSap {
		int StageID { get; set; }

		string StageName { get; set; }

		string StageDescription { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
