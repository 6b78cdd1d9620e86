/*
 * Declares a disposable tax authority record. A caller sets its rate, account, limit and flag
 * properties, then calls Add to create it or Update to save changes. GetByKey loads an existing
 * entry first. GetAsXML, SaveXML and SaveToFile give XML output. Browser, UserFields and
 * TaxDefinitions expose related objects and are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SalesTaxAuthorities : IDisposable, IBaseSap
	{
		string UseTaxAccount { get; set; }
		int UserSignature { get; }
		int Type { get; set; }
		string AOrRTaxAccount { get; set; }
		double Rate { get; set; }
		string AOrPTaxAccount { get; set; }
		double NonDeductiblePrecent { get; set; }
		string NonDeductibleAccount { get; set; }
		string Name { get; set; }
		string DeferredTaxAccount { get; set; }
		string Code { get; set; }
		int Add();
		/// <summary>
		/// The lookup takes both a string Code and an integer Type, so a code alone does not pick
		/// an entry through this call.
		/// </summary>
		bool GetByKey(string Code, int Type);
		void SaveXML(ref string FileName);
		int Update();
		string GetAsXML();
		void SaveToFile(string FileName);
		DataBrowser Browser { get; }
		UserFields UserFields { get; }
		double MinTaxableAmount { get; set; }
		double MaxTaxableAmount { get; set; }
		double FlatTaxAmount { get; set; }
		TaxDefinitions TaxDefinitions { get; }
		BoYesNoEnum InclInPrice { get; set; }
		BoYesNoEnum Exempt { get; set; }
		string APExpAccount { get; set; }
		string ARExpAccount { get; set; }
		BoYesNoEnum InclInGrossRevenue { get; set; }
		int TextCode { get; set; }
		double ReverseChargePercent { get; set; }
		string SalesTaxRCMAccount { get; set; }
		string SalesTaxRCMClrAccount { get; set; }
		BoYesNoEnum InclInFirstInstallment { get; set; }
	}
}
