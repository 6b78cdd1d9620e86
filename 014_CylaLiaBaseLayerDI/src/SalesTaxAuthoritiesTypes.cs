/*
 * Declares a disposable tax authority type record. It is created with Add, loaded by an integer
 * key through GetByKey and saved with Update; Numerator and UserSignature are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SalesTaxAuthoritiesTypes : IDisposable, IBaseSap
	{
		int Add();
		bool GetByKey(int Key);
		void SaveXML(ref string FileName);
		int Update();
		int UserSignature { get; }
		string Name { get; set; }
		string GetAsXML();
		void SaveToFile(string FileName);
		BoYesNoEnum VAT { get; set; }
		int Numerator { get; }
		DataBrowser Browser { get; }
		UserFields UserFields { get; }
		BoYesNoEnum TaxCreditControl { get; set; }
		int NfTaxId { get; set; }
		int TaxParamSetId { get; set; }
	}
}
