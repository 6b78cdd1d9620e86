/*
 * NFTaxCategory is the record, NFTaxCategoryParams holds its key, and
 * NFTaxCategoryParamsCollection is a list of those keys.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NFTaxCategory : IDisposable, IBaseSap {
		/// <summary>
		/// AbsId is read-only on the record but settable on the Params, so a record is picked
		/// through the Params; Code is settable on both.
		/// </summary>
		int AbsId { get; }

		string Code { get; set; }

		BoYesNoEnum Locked { get; set; }

		int GPCId { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NFTaxCategoryParams : IDisposable, IBaseSap {
		int AbsId { get; set; }

		string Code { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface NFTaxCategoryParamsCollection : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();

		NFTaxCategoryParams Item(object vtIndex);

		NFTaxCategoryParams Add();

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();
	}
}
