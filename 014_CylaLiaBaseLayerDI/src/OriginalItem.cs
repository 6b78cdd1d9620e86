/*
 * An item's code is settable, while its name and AlternativeItems list are read-only;
 * OriginalItemParams repeats the code and name without the alternatives.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface OriginalItem: IDisposable, IBaseSap {
		string ItemCode { get; set; }
		string ItemName { get; }
		AlternativeItems AlternativeItems { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface OriginalItemParams: IDisposable, IBaseSap {
		string ItemCode { get; set; }
		string ItemName { get; }

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
