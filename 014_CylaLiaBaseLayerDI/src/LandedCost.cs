/*
 * Declares a landed-cost document and the enums its fields and lines use. The header holds vendor,
 * broker, dates, currency, rate, remarks and series, plus two line collections,
 * LandedCost_ItemLines and LandedCost_CostLines. BeforeTax, Total, ProjectedCustoms,
 * TotalFreightCharges and AmountToBalance, with their FC forms, have getters only, while
 * ActualCustoms, Tax1 and Tax2 and their FC forms can be set. Five XML methods move the whole
 * document to or from a file path or a string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Type of LandedCost_CostLine.CostType; values run from 0 to 2.
    /// </summary>
    public enum LCCostTypeEnum
    {
        asFixedCosts = 0,
        asVariableCosts = 1,
        asLegalCosts = 2,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.LandedCostAllocationByEnum
    /// </summary>
    public enum LandedCostAllocationByEnum
    {
        /// <summary>
        /// Seven values from 0 to 6, used by LandedCost_CostLine.AllocationBy;
        /// LandedCostsCodes.AllocationBy uses a different enum, BoAllocationByEnum, so the two
        /// cannot be assigned to each other without a cast.
        /// </summary>
        asCashValueBeforeCustoms = 0,
        asCashValueAfterCustoms = 1,
        asQuantity = 2,
        asWeight = 3,
        asVolume = 4,
        asEqual = 5,
        asLegalCost = 6,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.LandedCostBaseDocumentTypeEnum
    /// </summary>
    public enum LandedCostBaseDocumentTypeEnum
    {
        /// <summary>
        /// Type of LandedCost_ItemLine.BaseDocumentType; asDefault is 0, so
        /// default(LandedCostBaseDocumentTypeEnum) equals asDefault.
        /// </summary>
        asDefault = 0,
        asEmpty = 1,
        asGoodsReceiptPO = 2,
        asLandedCosts = 3,
        asPurchaseInvoice = 4,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.LandedCostCostCategoryEnum
    /// </summary>
    public enum LandedCostCostCategoryEnum
    {
        /// <summary>
        /// Type of LandedCost_CostLine.CostCategory; lccc_CustomsVAT is 0, so it is also the
        /// default value of this enum.
        /// </summary>
        lccc_CustomsVAT = 0,
        lccc_ExciseCost = 1,
        lccc_CustomsDuty = 2,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.LandedCostDocStatusEnum
    /// </summary>
    public enum LandedCostDocStatusEnum
    {
        /// <summary>
        /// Type of LandedCost.ClosedDocument; lcOpen is 0 and therefore the default.
        /// </summary>
        lcOpen = 0,
        lcClosed = 1,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCost
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCost", Version = "2.0")]
    public interface LandedCost : System.IDisposable, IBaseSap
    {
        int DocEntry
        {
            get;
        }

        int LandedCostNumber
        {
            get;
        }

        System.DateTime PostingDate
        {
            get; set;
        }

        System.DateTime DueDate
        {
            get; set;
        }

        string VendorCode
        {
            get; set;
        }

        string VendorName
        {
            get; set;
        }

        string Broker
        {
            get; set;
        }

        string BrokerName
        {
            get; set;
        }

        /// <summary>
        /// Settable and typed as LandedCostDocStatusEnum rather than bool.
        /// </summary>
        LandedCostDocStatusEnum ClosedDocument
        {
            get; set;
        }

        string FileNumber
        {
            get; set;
        }

        string Remarks
        {
            get; set;
        }

        string Reference
        {
            get; set;
        }

        string DocumentCurrency
        {
            get; set;
        }

        double DocumentRate
        {
            get; set;
        }

        double ProjectedCustoms
        {
            get;
        }

        double ActualCustoms
        {
            get; set;
        }

        double Tax1
        {
            get; set;
        }

        double Tax2
        {
            get; set;
        }

        double BeforeTax
        {
            get;
        }

        double Total
        {
            get;
        }

        double TotalFreightCharges
        {
            get;
        }

        double ProjectedCustomsFC
        {
            get;
        }

        double Tax1FC
        {
            get; set;
        }

        double Tax2FC
        {
            get; set;
        }

        double BeforeTaxFC
        {
            get;
        }

        double TotalFC
        {
            get;
        }

        double TotalFreightChargesFC
        {
            get;
        }

        /// <summary>
        /// Series is a read-write int, while DocEntry and LandedCostNumber above have getters only.
        /// </summary>
        int Series
        {
            get; set;
        }

        BoYesNoEnum CustomsAffectsInventory
        {
            get; set;
        }

        double AmountToBalance
        {
            get;
        }

        double AmountToBalanceFC
        {
            get;
        }

        string BillofLadingNumber
        {
            get; set;
        }

        int TransportType
        {
            get; set;
        }

        int TransactionNumber
        {
            get;
        }

        string JournalRemarks
        {
            get; set;
        }

        /// <summary>
        /// Both line collections are get-only, so callers add lines through the returned
        /// collection's Add instead of assigning a new collection; only the item lines also have
        /// Remove.
        /// </summary>
        LandedCost_ItemLines LandedCost_ItemLines
        {
            get;
        }

        LandedCost_CostLines LandedCost_CostLines
        {
            get;
        }

        double ActualCustomsFC
        {
            get; set;
        }

        int AttachmentEntry
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
