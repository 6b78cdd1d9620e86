/*
 * One journal entry line in a reconciliation. TransactionNumber and LineNumber are the only
 * settable fields; the dates, three references, amounts and details are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReconciliationJournalEntryLine : IDisposable, IBaseSap
    {
        #region Properties
        int TransactionNumber { get; set; }
        int LineNumber { get; set; }
        DateTime PostingDate { get; }
        DateTime DueDate { get; }
        string Ref1 { get; }
        string Ref2 { get; }
        string Ref3 { get; }
        /// <summary>
        /// Debit and credit are two separate read-only doubles rather than one signed value.
        /// </summary>
        double DebitAmount { get; }
        double CreditAmount { get; }
        string Details { get; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
