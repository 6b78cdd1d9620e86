/*
 * Declares a blanket agreement record for a business partner. It covers dates, type, status,
 * method, pricing, payment, numbering and reminders, along with item lines, user fields and XML
 * round-tripping. AgreementNo, BPName, IgnorePricesInAgreement, PeriodIndicator and SAPPassport
 * are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreement : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// AgreementNo has no setter here; BlanketAgreementParams carries a settable AgreementNo
        /// that serves as the key for service calls.
        /// </summary>
        int AgreementNo { get; }

        string BPCode { get; set; }

        string BPName { get; }

        int ContactPersonCode { get; set; }

        System.DateTime StartDate { get; set; }

        System.DateTime EndDate { get; set; }

        System.DateTime TerminateDate { get; set; }

        string Description { get; set; }

        BlanketAgreementTypeEnum AgreementType { get; set; }

        BlanketAgreementStatusEnum Status { get; set; }

        int Owner { get; set; }

        BoYesNoEnum IgnorePricesInAgreement { get; }

        BoYesNoEnum Renewal { get; set; }

        /// <summary>
        /// RemindUnit and RemindTime sit side by side as a unit and an int amount.
        /// </summary>
        BoRemindUnits RemindUnit { get; set; }

        int RemindTime { get; set; }

        string Remarks { get; set; }

        int AttachmentEntry { get; set; }

        /// <summary>
        /// The item line collection is a read-only property, so lines are changed through the
        /// returned object rather than by replacing it.
        /// </summary>
        BlanketAgreements_ItemsLines BlanketAgreements_ItemsLines { get; }

        double SettlementProbability { get; set; }

        Fields UserFields { get; }

        BlanketAgreementMethodEnum AgreementMethod { get; set; }

        int PaymentTerms { get; set; }

        int PriceList { get; set; }

        DateTime SigningDate { get; set; }

        int AmendmentTo { get; set; }

        int Series { get; set; }

        int DocNum { get; set; }

        BoYesNoEnum HandWritten { get; set; }

        string PeriodIndicator { get; }

        string PaymentMethod { get; set; }

        double ExchangeRate { get; set; }

        int ShippingType { get; set; }

        string NumAtCard { get; set; }

        string Project { get; set; }

        PriceModeEnum PriceMode { get; set; }

        string BPCurrency { get; set; }

        string SAPPassport { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
