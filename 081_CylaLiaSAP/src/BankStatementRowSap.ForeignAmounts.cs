/*
 * Exposes a bank statement row's details, foreign-currency debit and credit, credit currency,
 * balance, reconciliation number and external code by passing each get and set straight through to
 * the wrapped bankstatementrow field. Setters carry PostSharp's Log attribute at the "detailed"
 * level, so writes are traced while reads are not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
#pragma warning disable 108

namespace CylaLia.SAP
{
    internal partial class BankStatementRowSap : BaseCOMBridge, BankStatementRow
    {
        public string Details
        {
            get { return bankstatementrow.Details; }
            [Log("detailed")]
            set { bankstatementrow.Details = value; }
        }

        /// <summary>
        /// Foreign-currency debit and credit are separate fields, and setting one here does not
        /// change the other.
        /// </summary>
        public double DebitAmountFC
        {
            get { return bankstatementrow.DebitAmountFC; }
            [Log("detailed")]
            set { bankstatementrow.DebitAmountFC = value; }
        }

        public double CreditAmountFC
        {
            get { return bankstatementrow.CreditAmountFC; }
            [Log("detailed")]
            set { bankstatementrow.CreditAmountFC = value; }
        }

        public string CreditCurrency
        {
            get { return bankstatementrow.CreditCurrency; }
            [Log("detailed")]
            set { bankstatementrow.CreditCurrency = value; }
        }

        public double Balance
        {
            get { return bankstatementrow.Balance; }
            [Log("detailed")]
            set { bankstatementrow.Balance = value; }
        }

        /// <summary>
        /// Has only a getter, so this class can read the reconciliation number but cannot assign
        /// it.
        /// </summary>
        public int ReconciliationNo
        {
            get { return bankstatementrow.ReconciliationNo; }
        }

        public string ExternalCode
        {
            get { return bankstatementrow.ExternalCode; }
            [Log("detailed")]
            set { bankstatementrow.ExternalCode = value; }
        }
    }
}
