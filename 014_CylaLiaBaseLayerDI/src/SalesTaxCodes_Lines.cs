/*
 * Declares a cursor-style row collection. SetCurrentLine selects the row that the properties read
 * and write, Add creates another row, and Count gives the number of rows.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SalesTaxCodes_Lines : IDisposable, IBaseSap
	{
		int STATaxOnTaxType { get; set; }
		string STATaxonTaxCode { get; set; }
		string STCCode { get; }
		int STAType { get; set; }
		void SetCurrentLine(int LineNum);
		void Add();
		string STACode { get; set; }
		int RowNumber { get; }
		double EffectiveRate { get; }
		UserFields UserFields { get; }
		int Count { get; }
		int FormulaId { get; set; }
		string CSTCodeIn { get; set; }
		string CSTSuffix { get; set; }
	}
}
