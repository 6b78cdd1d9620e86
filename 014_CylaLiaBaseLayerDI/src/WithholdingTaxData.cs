/*
 * Declares a line set of withholding tax amounts. Each line gives a WTCode and paired taxable and
 * withheld amounts in three forms: plain, FC and system. Count and SetCurrentLine navigate the
 * lines, and Add appends one.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxData : IDisposable, IBaseSap
	{
		#region Public properties

		string WTCode { get; set; }

		double WTAmountSys { get; set; }

		double WTAmountFC { get; set; }

		double WTAmount { get; set; }

		/// <summary>
		/// WithholdingType, RoundingType, Rate, Criteria, Category, BaseType and GLAccount have no
		/// setters here.
		/// </summary>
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
		/// BaseDocEntry, BaseDocLine and BaseDocType can be set, but BaseDocumentReference, Status
		/// and the two target fields can only be read.
		/// </summary>
		int BaseDocumentReference { get; }

		BoStatus Status { get; }

		int TargetAbsEntry { get; }

		int TargetDocumentType { get; }

		#endregion

		#region Public methods

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		void Add();

		#endregion
	}
}
