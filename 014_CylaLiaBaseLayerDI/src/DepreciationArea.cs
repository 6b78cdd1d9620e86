/*
 * Declares a depreciation area record. It holds a code and description, posting, retirement and
 * area-type settings, a derived-area string, yes/no flags and tax-correction fields, all readable
 * and writable, plus methods to write it to XML and read it back. DepreciationAreasService takes
 * it in Add and Update and returns it from Get.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface DepreciationArea : IDisposable, IBaseSap	{			
	string Code {get;set;}
	string Description {get;set;}
	PostingOfDepreciationEnum PostingOfDepreciation {get;set;}
	RetirementMethodEnum RetirementMethod {get;set;}
	AreaTypeEnum AreaType {get;set;}
	string DerivedArea {get;set;}
	BoYesNoEnum MainBookingArea {get;set;}
	BoYesNoEnum DirectRevenuePosting {get;set;}
	BoYesNoEnum TaxCreditControl {get;set;}
	int TaxType {get;set;}
	string BPForTaxCorrection {get;set;}
	string ItemForTaxCorrection {get;set;}
	int UsageForTaxCorrection {get;set;}
	void ToXMLFile( string bstrFileName);
	string ToXMLString();
	string GetXMLSchema();
	void FromXMLFile(string bstrFileName);
	void FromXMLString(string bstrXML); 
}
}
