/*
 * Standalone record object for bank page entries: GetByKey takes two parts, an AccountCode and a
 * Sequence. Add, Update and Remove return an int, Browser navigates, and the record exports to
 * XML. Sequence, AccountName, BankMatch, DataSource and UserSignature are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankPages : System.IDisposable, IBaseSap
    {
        string AccountCode { get; set; }
        /// <summary>
        /// Sequence is half of the GetByKey key but has no setter, so an entry is found by key
        /// rather than by assigning it.
        /// </summary>
        int Sequence { get; }
        string AccountName { get; }
        string Reference { get; set; }
        System.DateTime DueDate { get; set; }
        string Memo { get; set; }
        double DebitAmount { get; set; }
        double CreditAmount { get; set; }
        int BankMatch { get; }
        string DataSource { get; }
        int UserSignature { get; }
        string ExternalCode { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        int StatementNumber { get; set; }
        int InvoiceNumber { get; set; }
        BoYesNoEnum PaymentCreated { get; set; }
        int VisualOrder { get; set; }
        BoBpsDocTypes DocNumberType { get; set; }
        string PaymentReference { get; set; }
        string InvoiceNumberEx { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string BICSwiftCode { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        /// <summary>
        /// Both key parts are needed; the account code alone is not enough to load an entry.
        /// </summary>
        bool GetByKey(string AccountCode, int Sequence);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
