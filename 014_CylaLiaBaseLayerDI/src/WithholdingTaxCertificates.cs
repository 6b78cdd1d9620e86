/*
 * Declares a multi-line withholding tax certificate set. SetCurrentLine takes a line number and
 * Count gives the number of lines. The Sum amounts, WTaxType and PeriodIndicator are get-only,
 * while the certificate number fields, series and IssueDate can be set. Add returns nothing.
 */
namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxCertificates : System.IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		WTGroups WTGroups { get; }

		string Certificate { get; set; }

		string POICode { get; set; }

		string POICodeRef { get; set; }

		int WhtAbsId { get; set; }

		int Series { get; set; }

		int Number { get; set; }

		System.DateTime IssueDate { get; set; }

		double SumVATAmount { get; }

		double SumDocTotal { get; }

		double SumBaseAmount { get; }

		double SumAccumulatedAmount { get; }

		double SumPerceptAmount { get; }

		string WTaxType { get; }

		string PeriodIndicator { get; }

		#endregion

		#region Public methods

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		void Add();

		#endregion
	}
}
