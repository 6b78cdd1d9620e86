/*
 * Declares a line set of withholding tax amounts with the same amount, rate and base document
 * members as WithholdingTaxData. Lines are navigated by Count and SetCurrentLine and added with
 * Add, and there are no status or target fields.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxLines : IDisposable, IBaseSap
	{
		#region Public properties

		string WTCode { get; set; }

		double WTAmountSys { get; set; }

		double WTAmountFC { get; set; }

		double WTAmount { get; set; }

		string WithholdingType { get; }

		double TaxableAmountinSys { get; set; }

		double TaxableAmountFC { get; set; }

		double TaxableAmount { get; set; }

		string RoundingType { get; }

		double Rate { get; }

		string Criteria { get; }

		string Category { get; }

		string BaseType { get; }

		string GLAccount { get; }

		UserFields UserFields { get; }

		int Count { get; }

		int LineNum { get; }

		int BaseDocEntry { get; set; }

		int BaseDocLine { get; set; }

		int BaseDocType { get; set; }

		/// <summary>
		/// CSTCodeIncoming and CSTCodeOutgoing are strings here, whereas WithholdingTaxCodes stores
		/// CSTCodeIncomingID and CSTCodeOutgoingID as ints.
		/// </summary>
		string CSTCodeIncoming { get; set; }

		string CSTCodeOutgoing { get; set; }

		#endregion

		#region Public methods

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		void Add();

		#endregion
	}
}
