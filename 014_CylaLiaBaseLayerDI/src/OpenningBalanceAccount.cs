/*
 * Every property has a setter and none is read-only: account, date, two references, details and an
 * int BPLID. The values can be written to and loaded from XML.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface OpenningBalanceAccount : IDisposable, IBaseSap {
		string OpenBalanceAccount { get; set; }

		DateTime Date { get; set; }

		string Ref1 { get; set; }

		string Ref2 { get; set; }

		string Details { get; set; }

		int BPLID { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}
}
