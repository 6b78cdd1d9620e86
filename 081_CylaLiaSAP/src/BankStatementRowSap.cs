/*
 * Adapts an SAP Business One COM bank statement row to the CylaLia BankStatementRow interface.
 * Each data property reads from or writes to the wrapped COM object directly, so a change made
 * through the wrapper appears on that object at once; Token alone is kept in the wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementRow))]
    partial class BankStatementRowSap : BaseCOMBridge , CylaLia.BaseLayer.DI.BankStatementRow
    {
        /// <summary>
        /// Every forwarding property dereferences this, so constructing with null makes them throw
        /// NullReferenceException on first access.
        /// </summary>
        private SAPbobsCOM.BankStatementRow bankstatementrow;
        private string token;
        private MultiplePayments multiplepayments;
        private CylaLia.BaseLayer.DI.Fields userfields;

        public SAPbobsCOM.BankStatementRow OriginalSapObject { get { return this.bankstatementrow; } [Log("detailed")] private set { this.bankstatementrow = value; } }

        [Log("detailed")]
        public BankStatementRowSap(SAPbobsCOM.BankStatementRow __bankstatementrow)
        {
            this.bankstatementrow = __bankstatementrow;
        }

        /// <summary>
        /// Held only in this wrapper and never copied to the SAP row.
        /// </summary>
        public string Token { get => token; [Log("detailed")] set => token = value; }

        /// <summary>
        /// Read-only here, like AccountNumber and SequenceNo, so callers cannot change these values
        /// through this interface.
        /// </summary>
        public int ExternalBankStatementNo => this.bankstatementrow.ExternalBankStatementNo;

        public string AccountNumber => this.bankstatementrow.AccountNumber;

        public int SequenceNo => this.bankstatementrow.SequenceNo;

        public string AccountName { get => this.bankstatementrow.AccountName; [Log("detailed")] set => this.bankstatementrow.AccountName = value; }

        public string Reference { get => this.bankstatementrow.Reference; [Log("detailed")] set => this.bankstatementrow.Reference = value; }

        public DateTime DueDate { get => this.bankstatementrow.DueDate; [Log("detailed")] set => this.bankstatementrow.DueDate = value; }
    }
}
