/*
 * Exposes a payment's bank, project and deduction fields and its line collections over the wrapped
 * `payments` object. Scalar properties read and write that object directly. Each collection and
 * the data browser is wrapped on first access with `Wrapper.GetWrapper`, passing this instance as
 * owner. The wrapper is then cached in its field and recorded in `disposables`, so later accesses
 * reuse one wrapper per member.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class PaymentsSap : BaseCOMBridge, Payments, IDisposable, IBaseSap
    {
        /// <summary>
        /// Pass-through with no local copy, so a read returns whatever `payments` currently holds,
        /// including values set elsewhere.
        /// </summary>
        public string BankCode
        {
            get { return payments.BankCode; }
            set
            {
                payments.BankCode = value;
            }
        }
        public string BankAccount
        {
            get { return payments.BankAccount; }
            set
            {
                payments.BankAccount = value;
            }
        }
        /// <summary>
        /// Lazy and created once: the null check keeps repeated reads from building a second
        /// wrapper and adding a duplicate descriptor. The descriptor stores a lambda that re-reads
        /// `payments.Checks` when invoked, not the value seen now, plus the name "Checks".
        /// </summary>
        public Payments_Checks Checks
        {
            get
            {
                if (checks == null)
                {
                    checks = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Payments_Checks>(payments.Checks, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = checks, GetOriginSAPValueMethod = () => payments.Checks, NameProperty = "Checks" });
                }
                return checks;
            }
        }

        /// <summary>
        /// Same lazy pattern as `Checks`, keyed to `payments.Invoices` and the field `invoices`.
        /// </summary>
        public Payments_Invoices Invoices
        {
            get
            {
                if (invoices == null)
                {
                    invoices = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Payments_Invoices>(payments.Invoices, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = invoices, GetOriginSAPValueMethod = () => payments.Invoices, NameProperty = "Invoices" });
                }
                return invoices;
            }
        }

        public Payments_CreditCards CreditCards
        {
            get
            {
                if (creditcards == null)
                {
                    creditcards = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Payments_CreditCards>(payments.CreditCards, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = creditcards, GetOriginSAPValueMethod = () => payments.CreditCards, NameProperty = "CreditCards" });
                }
                return creditcards;
            }
        }

        public Payments_Accounts AccountPayments
        {
            get
            {
                if (accountpayments == null)
                {
                    accountpayments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Payments_Accounts>(payments.AccountPayments, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = accountpayments, GetOriginSAPValueMethod = () => payments.AccountPayments, NameProperty = "AccountPayments" });
                }
                return accountpayments;
            }
        }

        public string ProjectCode
        {
            get { return payments.ProjectCode; }
            set { payments.ProjectCode = value; }
        }

        /// <summary>
        /// Same lazy pattern again, for the data browser of `payments`.
        /// </summary>
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(payments.Browser, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => payments.Browser, NameProperty = "Browser" });
                }
                return browser;
            }
        }

        /// <summary>
        /// Handed to `payments` unchanged; no range check is made here.
        /// </summary>
        public double DeductionPercent
        {
            get { return payments.DeductionPercent; }
            set { payments.DeductionPercent = value; }
        }
    }
}
