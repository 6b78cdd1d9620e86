/*
 * Declares one item row of a blanket agreement. The agreement and row numbers, item group,
 * inventory unit, unit code and factor, tax rate, and every cumulative and undelivered total have
 * getters only. Planned quantity, price, discount, planned amounts and VAT are settable, each
 * money value as a local and foreign pair. Each row exposes its own detail lines and user fields,
 * and can be written to or read from XML as a file or a string.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface BlanketAgreements_ItemsLine: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    /// <summary>
	    /// Both keys have no setter, so callers cannot re-key a row through this interface.
	    /// </summary>
	    int AgreementNo{ get; }
	    int AgreementRowNumber{ get; }
	    string ItemNo{ get; set; }
	    string ItemDescription{ get; set; }
	    int ItemGroup{ get; }
	    double PlannedQuantity{ get; set; }
	    double UnitPrice{ get; set; }
	    string PriceCurrency{ get; set; }
	    double CumulativeQuantity{ get; }
	    double CumulativeAmountLC{ get; }
	    double CumulativeAmountFC{ get; }
	    string FreeText{ get; set; }
	    string InventoryUOM{ get; }
	    CylaLia.BaseLayer.DI.BlanketAgreements_DetailsLines BlanketAgreements_DetailsLines{ get; }
	    double PortionOfReturns{ get; set; }
	    System.DateTime EndOfWarranty{ get; set; }
	    CylaLia.BaseLayer.DI.Fields UserFields{ get; }
	    double PlannedAmountLC{ get; set; }
	    double PlannedAmountFC{ get; set; }
	    double LineDiscount{ get; set; }
	    /// <summary>
	    /// UoMEntry can be set, but UoMCode and UnitsOfMeasurement beside it are read-only.
	    /// </summary>
	    int UoMEntry{ get; set; }
	    string UoMCode{ get; }
	    double UnitsOfMeasurement{ get; }
	    double UndeliveredCumulativeQuantity{ get; }
	    double UndeliveredCumulativeAmountLC{ get; }
	    double UndeliveredCumulativeAmountFC{ get; }
	    int ShippingType{ get; set; }
	    string Project{ get; set; }
	    string TaxCode{ get; set; }
	    double TaxRate{ get; }
	    double PlannedVATAmountLC{ get; set; }
	    double PlannedVATAmountFC{ get; set; }
	    double CumulativeVATAmountLC{ get; }
	    double CumulativeVATAmountFC{ get; }
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
    }
}
