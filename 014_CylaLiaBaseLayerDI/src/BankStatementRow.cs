/*
 * One line of a bank statement, reached through BankStatementRows. It carries amounts in FC and LC
 * pairs, fee and VAT values, BP and bank details, and up to five fee distribution rules. Read-only
 * members such as ReconciliationNo, JournalEntryID, PaymentID, DocumentType, PostingMethod and
 * Source are outputs that callers can read but not set. MultiplePayments exposes further payment
 * detail for the line, and the row converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementRow : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Identity fields such as the external statement number, account number, sequence and
        /// statement number are read-only on a row.
        /// </summary>
        int ExternalBankStatementNo { get; }
        string AccountNumber { get; }
        int SequenceNo { get; }
        string AccountName { get; set; }
        string Reference { get; set; }
        System.DateTime DueDate { get; set; }
        string Details { get; set; }
        /// <summary>
        /// Debit and credit come both as FC and as LC amounts, each set separately, and
        /// ExchangeRate sits alongside them.
        /// </summary>
        double DebitAmountFC { get; set; }
        double CreditAmountFC { get; set; }
        string CreditCurrency { get; set; }
        double Balance { get; set; }
        int ReconciliationNo { get; }
        string ExternalCode { get; set; }
        string BPCode { get; set; }
        string BPName { get; set; }
        int StatementNumber { get; }
        string RowStatus { get; }
        int VisualOrder { get; set; }
        BoBpsDocTypes DocNumType { get; set; }
        string Details2 { get; set; }
        string PaymentReferenceNo { get; set; }
        CreateMethodEnum CreateMethod { get; }
        System.DateTime BankStmtLineDate { get; set; }
        System.DateTime BankStmtDueDate { get; set; }
        int InternalBankOpCode { get; }
        string BPBankAccount { get; set; }
        double DebitAmountLC { get; set; }
        double CreditAmountLC { get; set; }
        double ExchangeRate { get; set; }
        string IBANofBPBankAccount { get; set; }
        /// <summary>
        /// Fee and VAT values are editable, but GLAccountforFee, FeeProfitCenter and FeeProject
        /// below are read-only.
        /// </summary>
        double FeeOnTheLine { get; set; }
        double VATAmountLC { get; set; }
        double VATAmountFC { get; set; }
        /// <summary>
        /// These outputs, covering journal entry, payment, document type and posting method, have
        /// only getters.
        /// </summary>
        int JournalEntryID { get; }
        int PaymentID { get; }
        BankStatementDocTypeEnum DocumentType { get; }
        PostingMethodEnum PostingMethod { get; }
        string GLAccountforFee { get; }
        string FeeProfitCenter { get; }
        string FeeProject { get; }
        MultiplePayments MultiplePayments { get; }
        string BPBankCode { get; set; }
        /// <summary>
        /// Five fee distribution rules are held in separate properties, from FeeDistributionRule to
        /// FeeDistributionRule5.
        /// </summary>
        string FeeDistributionRule { get; set; }
        string FeeDistributionRule2 { get; set; }
        string FeeDistributionRule3 { get; set; }
        string FeeDistributionRule4 { get; set; }
        string FeeDistributionRule5 { get; set; }
        string BPBICSwiftCode { get; set; }
        BankStatementRowSourceEnum Source { get; }
        /// <summary>
        /// This property is typed Fields, not UserFields as on the BP cursors.
        /// </summary>
        Fields UserFields { get; }
        /// <summary>
        /// The folio is split into a string prefix and an int number.
        /// </summary>
        string FolioPrefixString { get; set; }
        int FolioNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
