/*
 * Company-wide settings record. Most flags use BoYesNoEnum, and the rest are counts, amounts or
 * enum choices; some members are get-only. It can be written out with ToXMLFile or ToXMLString and
 * filled from XML with FromXMLFile or FromXMLString, and GetXMLSchema returns the schema as a
 * string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CompanyInfo : IDisposable, IBaseSap
    {

        BoYesNoEnum EnableExpensesManagement { get; set; }
        BoYesNoEnum EnableAccountSegmentation { get; set; }
        BoYesNoEnum EnableBillOfExchange { get; set; }
        BoBaseDateRateEnum BaseDateForExchangeRate { get; set; }
        /// <summary>
        /// BISRBankActKey is settable, while the four BISR bank text fields below it are get-only.
        /// </summary>
        int BISRBankActKey { get; set; }
        string BISRBankCountry { get; }
        string BISRBankNo { get; }
        string BISRBankAccount { get; }
        string BISRBranch { get; }
        int MaxRecordsInChooseFromList { get; set; }
        BoYesNoEnum EnableCheckQuantityInRDR { get; set; }
        BoManageMethod SRIManagementSystem { get; set; }
        BoYesNoEnum AutoSRICreationOnReceipt { get; set; }
        BoYesNoEnum IEPSPayer { get; set; }
        int DefaultDaysForOrdCanc { get; set; }
        double PercentOfTotalAcquisition { get; set; }
        double MinimumBaseAmountPerDoc { get; set; }
        BoYesNoEnum DataOwnershipIndication { get; set; }
        double MinimumAmountForAppndixOP { get; set; }
        BoYesNoEnum DisplayTransactionsByDflt { get; set; }
        string DefaultStampTax { get; set; }
        double MinimumAmountForAnnualList { get; set; }
        BoYesNoEnum BlockStockNegativeQuantity { get; set; }
        BoYesNoEnum AutoCreateCustomerEqCard { get; set; }
        int MaxNumberOfDocumentsInPmt { get; set; }
        BoYesNoEnum EnableStockRelNoCostPrice { get; set; }
        /// <summary>
        /// Version and CompanyName are read-only here, the same as the like-named properties on
        /// Company.
        /// </summary>
        int Version { get; }
        string CompanyName { get; }
        /// <summary>
        /// GroupLinesInVATCalculation and TaxCalculationSystem are get-only, so they cannot be
        /// changed through this interface.
        /// </summary>
        BoYesNoEnum GroupLinesInVATCalculation { get; }
        TaxCalcSysEnum TaxCalculationSystem { get; }
        BoYesNoEnum EnableTransactionNotification { get; set; }
        /// <summary>
        /// Get-only, unlike most of the Enable flags above, so it cannot be set through this
        /// interface.
        /// </summary>
        BoYesNoEnum EnableConversionDifferentAcct { get; }
        int B1iTimeOut { get; set; }
        BoSuppLangs LanguageCode { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
