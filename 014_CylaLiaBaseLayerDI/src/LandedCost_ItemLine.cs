/*
 * Declares one item line of a landed cost. Settable fields include BaseDocumentType, BaseEntry and
 * BaseLine, quantity, base document price, weights, volume, warehouse, project and distribution
 * rules, and customs and excise figures. LineTotal, WarehousePrice, TotalCosts, both factors and
 * the fixed and variant costs have getters only. Many money fields come in pairs, one plain and
 * one ending in FC.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCost_ItemLine
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCost_ItemLine", Version = "2.0")]
    public interface LandedCost_ItemLine : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// DocEntry and LineNumber are get-only, so a caller cannot choose them when it adds a line
        /// through LandedCost_ItemLines.Add.
        /// </summary>
        int DocEntry
        {
            get;
        }

        int LineNumber
        {
            get;
        }

        /// <summary>
        /// Read-write, taking values 0 to 4 from LandedCostBaseDocumentTypeEnum.
        /// </summary>
        LandedCostBaseDocumentTypeEnum BaseDocumentType
        {
            get; set;
        }

        int BaseEntry
        {
            get; set;
        }

        string Number
        {
            get;
        }

        string ItemDescription
        {
            get;
        }

        double Quantity
        {
            get; set;
        }

        double BaseDocumentPrice
        {
            get; set;
        }

        /// <summary>
        /// Rate has no setter here, although the header's DocumentRate does.
        /// </summary>
        double Rate
        {
            get;
        }

        double ProjectedCustoms
        {
            get; set;
        }

        double ProjectedCustomsFC
        {
            get; set;
        }

        double Expenditure
        {
            get; set;
        }

        double ExpenditureFC
        {
            get; set;
        }

        double WarehousePrice
        {
            get;
        }

        double WarehousePriceFC
        {
            get;
        }

        double LineTotal
        {
            get;
        }

        double LineTotalFC
        {
            get;
        }

        /// <summary>
        /// Each measure has its own int unit field beside it: Volume with VolumeUoM, Weight1 with
        /// Weight1UnitCode and Weight2 with Weight2UnitCode, so the number and its unit are set
        /// separately.
        /// </summary>
        double Volume
        {
            get; set;
        }

        int VolumeUoM
        {
            get; set;
        }

        double Weight1
        {
            get; set;
        }

        int Weight1UnitCode
        {
            get; set;
        }

        double Weight2
        {
            get; set;
        }

        int Weight2UnitCode
        {
            get; set;
        }

        string VendorCode
        {
            get;
        }

        string Reference
        {
            get;
        }

        /// <summary>
        /// Both factors are read-only doubles, and nothing on this interface sets them.
        /// </summary>
        double FactorWithoutCustoms
        {
            get;
        }

        double FactorWithCustoms
        {
            get;
        }

        string InventoryUOM
        {
            get;
        }

        string BlockNumber
        {
            get; set;
        }

        string ImportLog
        {
            get; set;
        }

        /// <summary>
        /// OriginalWarehouse has only a getter, while Warehouse below can be set.
        /// </summary>
        string OriginalWarehouse
        {
            get;
        }

        string Warehouse
        {
            get; set;
        }

        int ReleaseNumber
        {
            get;
        }

        /// <summary>
        /// The variant and fixed cost figures and their FC forms are all get-only doubles.
        /// </summary>
        double VariantCosts
        {
            get;
        }

        double FixCosts
        {
            get;
        }

        double VariantCostsFC
        {
            get;
        }

        double FixCostsFC
        {
            get;
        }

        double Customs
        {
            get;
        }

        double CustomsFC
        {
            get;
        }

        double BaseDocumentValueLineTotal
        {
            get;
        }

        double BaseDocumentValueLineTotalFC
        {
            get;
        }

        /// <summary>
        /// This total and its FC form can be set, but AllocatedCostsLineTotal further down has only
        /// a getter and no FC form.
        /// </summary>
        double AllocatedUnitCostsLineTotal
        {
            get; set;
        }

        double AllocatedUnitCostsLineTotalFC
        {
            get; set;
        }

        double CustomsValue
        {
            get; set;
        }

        double CustomsValueFC
        {
            get; set;
        }

        double TotalCosts
        {
            get;
        }

        double TotalCostsFC
        {
            get;
        }

        double TotalVolume
        {
            get; set;
        }

        int BaseLine
        {
            get; set;
        }

        double TotalLineProjectedCustoms
        {
            get;
        }

        double AllocatedCostsLineTotal
        {
            get;
        }

        double FOBandIncludedCosts
        {
            get;
        }

        double FOBandIncludedCostsFC
        {
            get;
        }

        string Project
        {
            get; set;
        }

        /// <summary>
        /// Five rule strings, DistributionRule and DistributionRule2 to DistributionRule5; the
        /// first has no digit, so a loop over them must name it separately.
        /// </summary>
        string DistributionRule
        {
            get; set;
        }

        string DistributionRule2
        {
            get; set;
        }

        string DistributionRule3
        {
            get; set;
        }

        string DistributionRule4
        {
            get; set;
        }

        string DistributionRule5
        {
            get; set;
        }

        int PriceList
        {
            get; set;
        }

        /// <summary>
        /// These flags use BoYesNoEnum rather than bool.
        /// </summary>
        BoYesNoEnum AutomaticExpenditure
        {
            get; set;
        }

        BoYesNoEnum InventoryValuation
        {
            get; set;
        }

        int OriginLine
        {
            get; set;
        }

        string Currency
        {
            get; set;
        }

        double CustomsGroupRate
        {
            get;
        }

        string VatGroup
        {
            get; set;
        }

        /// <summary>
        /// VatPercent is get-only, while VatGroup above can be set.
        /// </summary>
        double VatPercent
        {
            get;
        }

        /// <summary>
        /// Excise, customs cost and customs VAT each come as a plain double, an FC double and a
        /// BoYesNoEnum flag ending in AffectStock, and all of them are read-write.
        /// </summary>
        double ExciseSum
        {
            get; set;
        }

        double ExciseSumFC
        {
            get; set;
        }

        BoYesNoEnum ExciseAffectStock
        {
            get; set;
        }

        double CustomsCost
        {
            get; set;
        }

        double CustomsCostFC
        {
            get; set;
        }

        BoYesNoEnum CustomsAffectStock
        {
            get; set;
        }

        double CustomsVat
        {
            get; set;
        }

        double CustomsVatFC
        {
            get; set;
        }

        BoYesNoEnum CustomsVatAffectStock
        {
            get; set;
        }

        string CCDNumber
        {
            get; set;
        }

        /// <summary>
        /// This value and its FC form can be set, unlike BaseDocumentValueLineTotal and its FC
        /// form, which are get-only.
        /// </summary>
        double CorrectedBaseDocumentValue
        {
            get; set;
        }

        double CorrectedBaseDocumentValueFC
        {
            get; set;
        }

        /// <summary>
        /// The same five XML methods as the header, acting on this single line.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
