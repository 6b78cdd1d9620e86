/*
 * Declares a line set of withholding tax amounts shaped like WithholdingTaxData, with Count,
 * SetCurrentLine and Add, but with a different split of what can be set. WTCode and the three base
 * document fields are get-only, while Rate can be set. It adds a settable WTAbsId string and
 * ExemptRate, and get-only base net, base VAT, accumulated base and accumulated tax amounts, each
 * in plain, FC and Sys forms.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxDataWTX : IDisposable, IBaseSap
	{
		#region Public properties

		/// <summary>
		/// WTCode has no setter here, unlike in WithholdingTaxData and WithholdingTaxLines.
		/// </summary>
		string WTCode { get; }

		double WTAmountSys { get; set; }

		double WTAmountFC { get; set; }

		double WTAmount { get; set; }

		string WithholdingType { get; }

		double TaxableAmountinSys { get; set; }

		double TaxableAmountFC { get; set; }

		double TaxableAmount { get; set; }

		string RoundingType { get; }

		double Rate { get; set; }

		string Criteria { get; }

		string Category { get; }

		string BaseType { get; }

		string GLAccount { get; }

		UserFields UserFields { get; }

		int Count { get; }

		int LineNum { get; }

		int BaseDocEntry { get; }

		int BaseDocLine { get; }

		int BaseDocType { get; }

		int BaseDocumentReference { get; }

		BoStatus Status { get; }

		int TargetAbsEntry { get; }

		int TargetDocumentType { get; }

		string WTAbsId { get; set; }

		double ExemptRate { get; set; }

		double BaseNetAmountSys { get; }

		double BaseNetAmountFC { get; }

		double BaseNetAmount { get; }

		double BaseVatAmountSys { get; }

		double BaseVatAmountFC { get; }

		double BaseVatAmount { get; }

		double AccumBaseAmountSys { get; }

		double AccumBaseAmountFC { get; }

		double AccumBaseAmount { get; }

		double AccumWTaxAmountSys { get; }

		double AccumWTaxAmountFC { get; }

		double AccumWTaxAmount { get; }

		#endregion

		#region Public methods

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		void Add();

		#endregion
	}
}
