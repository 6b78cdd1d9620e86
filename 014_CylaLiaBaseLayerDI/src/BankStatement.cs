/*
 * Full bank statement record: header fields describe the account key, number, date and currency,
 * with two balance pairs suffixed F and L. Status and Imported are read-only. The lines are
 * reached through BankStatementRows, and the record converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatement : System.IDisposable, IBaseSap
    {
        int InternalNumber { get; }
        int BankAccountKey { get; set; }
        string StatementNumber { get; set; }
        System.DateTime StatementDate { get; set; }
        BankStatementStatusEnum Status { get; }
        BoYesNoEnum Imported { get; }
        /// <summary>
        /// Starting and ending balances come in two pairs, one suffixed F and one suffixed L, each
        /// set separately.
        /// </summary>
        double StartingBalanceF { get; set; }
        double EndingBalanceF { get; set; }
        string Currency { get; set; }
        double StartingBalanceL { get; set; }
        double EndingBalanceL { get; set; }
        /// <summary>
        /// Rows have only a getter; lines are added and removed on the returned collection.
        /// </summary>
        BankStatementRows BankStatementRows { get; }
        string BankStatementFileHash { get; set; }
        string BankStatementGUID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Document types a statement row can have, read through BankStatementRow.DocumentType; the
    /// numbers run from zero to eight.
    /// </summary>
    public enum BankStatementDocTypeEnum
    {
        bsdtReceipts = 0,
        bsdtPaymentToVendor = 1,
        bsdtInvoices = 2,
        bsdtPurchases = 3,
        bsdtDownPaymentIncoming = 4,
        bsdtDownPaymentOutgoing = 5,
        bsdtRevertInvoices = 6,
        bsdtRevertPurchases = 7,
        bsdtJournalEntry = 8,
    }
}
