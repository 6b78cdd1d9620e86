/*
 * A payment line exposes its two line IDs read-only, and its document identifier, local and
 * foreign amounts and debit flag as settable values; MultiplePayments collects these lines.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface MultiplePayment : IDisposable, IBaseSap {
		int BankStatmentLineID { get; }

		int ListLineID { get; }

		string DocumentIdentifier { get; set; }

		double AmountLC { get; set; }

		double AmountFC { get; set; }

		BoYesNoEnum IsDebit { get; set; }

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		void FromXMLFile(string bstrFileName);

		void FromXMLString(string bstrXML);
	}

	[SAP]
	public interface MultiplePayments : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();

		MultiplePayment Item(object vtIndex);

		MultiplePayment Add();

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();

		/// <summary>
		/// Remove is declared only on this collection in the file, and like Item it takes an object
		/// index.
		/// </summary>
		void Remove(object vtIndex);
	}
}
