/*
 * A house bank account object that is handled through its own methods rather than a separate
 * service. GetByKey loads an account by an int absolute entry and returns a bool. Add, Update and
 * Remove return int results, and SaveToFile, SaveXML and GetAsXML export the account. It holds
 * address fields, check-printing settings, numbering series, bill-of-exchange limits and a group
 * of G/L account codes stored as strings.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface HouseBankAccounts : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Read-only, as are BankCode, Country and AbsoluteEntry, so none of these can be changed
        /// by assignment through this interface.
        /// </summary>
        DataBrowser Browser { get; }
        DI.UserFields UserFields { get; }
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
        DI.BoYesNoEnum BISR { get; set; }
        string ControlKey { get; set; }
        string UserNo1 { get; set; }
        string UserNo2 { get; set; }
        string UserNo3 { get; set; }
        string UserNo4 { get; set; }
        string IBAN { get; set; }
        string DebtofDiscountedBillofExc { get; set; }
        int ToleranceDays { get; set; }
        /// <summary>
        /// The bill-of-exchange amounts and the discount limit are double values, and the interface
        /// places no range on them.
        /// </summary>
        double MinAmountofBillofExchang { get; set; }
        double MaxAmountofBillofExchan { get; set; }
        double DiscountLimit { get; set; }
        int DaysInAdvance { get; set; }
        string BankonCollection { get; set; }
        string BankonDiscounted { get; set; }
        string GLInterimAccount { get; set; }
        int AbsoluteEntry { get; }
        int BankKey { get; set; }
        DI.BoYesNoEnum LockChecksPrinting { get; set; }
        string TemplateName { get; set; }
        int MaximumLines { get; set; }
        DI.PrintOnEnum PrintOn { get; set; }
        string CustomerIdNumber { get; set; }
        string ISRBillerID { get; set; }
        int ISRType { get; set; }
        string AccountCheckDigit { get; set; }
        int OurNumber { get; set; }
        string AgreementNumber { get; set; }
        string AddressType { get; set; }
        string StreetNo { get; set; }
        string Building { get; set; }
        /// <summary>
        /// Series numbers for incoming payments, outgoing payments and journal entries are plain
        /// ints.
        /// </summary>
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
        /// <summary>
        /// Takes its file name by ref, unlike SaveToFile, so the callee may assign a value back
        /// into the caller's variable.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        /// <summary>
        /// Returns bool, while Add, Update and Remove return int.
        /// </summary>
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Remove();
    }
}
