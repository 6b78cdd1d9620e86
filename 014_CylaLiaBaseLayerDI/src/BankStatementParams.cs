/*
 * Key object for a bank statement: only InternalNumber can be set, and every other field is a
 * read-only copy of the statement header, which the caller can read without loading the full
 * record.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankStatementParams : System.IDisposable, IBaseSap
    {
        int InternalNumber { get; set; }
        int BankAccountKey { get; }
        string StatementNumber { get; }
        System.DateTime StatementDate { get; }
        BankStatementStatusEnum Status { get; }
        BoYesNoEnum Imported { get; }
        double StartingBalanceF { get; }
        double EndingBalanceF { get; }
        string Currency { get; }
        double StartingBalanceL { get; }
        double EndingBalanceL { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Where a statement row came from, read through BankStatementRow.Source: imported, imported
    /// then amended, or entered by hand.
    /// </summary>
    public enum BankStatementRowSourceEnum
    {
        bsImported = 0,
        bsImportedAndAmended = 1,
        bsManuallyEntered = 2,
    }
}
