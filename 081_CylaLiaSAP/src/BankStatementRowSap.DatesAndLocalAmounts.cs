/*
 * Passes the dates, business-partner bank account, local-currency amounts and exchange rate of a
 * bank statement row straight through to the wrapped bankstatementrow object, with no conversion,
 * validation or caching.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class BankStatementRowSap : BaseCOMBridge, BankStatementRow
    {
        public DateTime BankStmtLineDate
        {
            get => bankstatementrow.BankStmtLineDate;
            set => bankstatementrow.BankStmtLineDate = value;
        }

        public DateTime BankStmtDueDate
        {
            get => bankstatementrow.BankStmtDueDate;
            set => bankstatementrow.BankStmtDueDate = value;
        }

        /// <summary>
        /// Only a getter is exposed, so this wrapper can read the code but never set it.
        /// </summary>
        public int InternalBankOpCode => bankstatementrow.InternalBankOpCode;

        public string BPBankAccount
        {
            get => bankstatementrow.BPBankAccount;
            set => bankstatementrow.BPBankAccount = value;
        }

        /// <summary>
        /// Debit and credit are forwarded independently; nothing here keeps them consistent with
        /// each other or with ExchangeRate.
        /// </summary>
        public double DebitAmountLC
        {
            get => bankstatementrow.DebitAmountLC;
            set => bankstatementrow.DebitAmountLC = value;
        }

        public double CreditAmountLC
        {
            get => bankstatementrow.CreditAmountLC;
            set => bankstatementrow.CreditAmountLC = value;
        }

        public double ExchangeRate
        {
            get => bankstatementrow.ExchangeRate;
            set => bankstatementrow.ExchangeRate = value;
        }
    }
}
