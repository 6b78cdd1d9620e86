// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface HouseBankAccounts
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string BankCode { get; }
        string AccNo { get; set; }
        string Branch { get; set; }
        int NextCheckNo { get; set; }
        string GLAccount { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string County { get; set; }
        string Country { get; }
        string State { get; set; }
        BoYesNoEnum BISR { get; set; }
        string ControlKey { get; set; }
        string UserNo1 { get; set; }
        string UserNo2 { get; set; }
        string UserNo3 { get; set; }
        string UserNo4 { get; set; }
        string IBAN { get; set; }
        string DebtofDiscountedBillofExc { get; set; }
        int ToleranceDays { get; set; }
        double MinAmountofBillofExchang { get; set; }
        double MaxAmountofBillofExchan { get; set; }
        double DiscountLimit { get; set; }
        int DaysInAdvance { get; set; }
        string BankonCollection { get; set; }
        string BankonDiscounted { get; set; }
        string GLInterimAccount { get; set; }
        int AbsoluteEntry { get; }
        int BankKey { get; set; }
        BoYesNoEnum LockChecksPrinting { get; set; }
        string TemplateName { get; set; }
        int MaximumLines { get; set; }
        PrintOnEnum PrintOn { get; set; }
        string CustomerIdNumber { get; set; }
        string ISRBillerID { get; set; }
        int ISRType { get; set; }
        string AccountCheckDigit { get; set; }
        int OurNumber { get; set; }
        string AgreementNumber { get; set; }
        string AddressType { get; set; }
        string StreetNo { get; set; }
        string Building { get; set; }
        int IncomingPaymentSeries { get; set; }
        int OutgoingPaymentSeries { get; set; }
        int JournalEntrySeries { get; set; }
        string ImportFileName { get; set; }
        string AccountName { get; set; }
        string BICSwiftCode { get; set; }
        string FineAccount { get; set; }
        string InterestAccount { get; set; }
        string DiscountAccount { get; set; }
        string ServiceFeeAccount { get; set; }
        string IOFTaxAccount { get; set; }
        string OtherExpensesAccount { get; set; }
        string OtherIncomesAccount { get; set; }
        string RetornoFileName { get; set; }
        string BranchCheckDigit { get; set; }
        string CollectionCode { get; set; }
        int FileSeqNextNumber { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Remove();
    }
}
