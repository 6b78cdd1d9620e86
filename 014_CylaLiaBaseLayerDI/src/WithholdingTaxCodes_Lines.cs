/*
 * Declares the rate lines of a tax code. Count gives the number of lines, SetCurrentLine takes a
 * line number, Add appends a line and Delete removes one. Each line carries an Effectivefrom date,
 * several rate doubles including GST parts, and two nested line sets for progressive tax bands and
 * value ranges.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WithholdingTaxCodes_Lines : IDisposable, IBaseSap
	{
		#region Public properties

		int Count { get; }

		UserFields UserFields { get; }

		DateTime Effectivefrom { get; set; }

		double Rate { get; set; }

		double TDSRate { get; set; }

		double SurchargeRate { get; set; }

		double CessRate { get; set; }

		double HSCRate { get; set; }

		/// <summary>
		/// LineNum is get-only, so a line's number can be read but never assigned.
		/// </summary>
		int LineNum { get; }

		WithholdingTaxCodes_ProgressiveTax_Lines ProgressiveTaxLines { get; }

		WithholdingTaxCodes_ValueRange_Lines ValueRangeLines { get; }

		double IGSTRate { get; set; }

		double CGSTRate { get; set; }

		double SGSTRate { get; set; }

		double UTGSTRate { get; set; }

		double CessGSTRate { get; set; }

		#endregion

		#region Public methods

		void Add();

		/// <param name="LineNum">System.Int32</param>
		void SetCurrentLine(int LineNum);

		void Delete();

		#endregion
	}
}
