/*
 * Exposes the fee, VAT, posting and payment details of a bank statement row by forwarding each
 * property to the SAP COM row held in bankstatementrow. Enum values are translated through
 * Wrapper.ConvertEnum. The nested MultiplePayments object is wrapped on first access, cached, and
 * recorded in disposables with a way to re-read its SAP value.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;

#pragma warning disable 1591

namespace CylaLia.SAP
{
    internal partial class BankStatementRowSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BankStatementRow, IBaseSap
    {
        #region BankStatementRow Members

        /// <summary>
        /// Setters write straight through to the COM row, so no local copy exists to keep in sync.
        /// </summary>
        [Log("detailed")]
        public String IBANofBPBankAccount { get { return bankstatementrow.IBANofBPBankAccount; } set { this.bankstatementrow.IBANofBPBankAccount = value; } }

        [Log("detailed")]
        public Double FeeOnTheLine { get { return bankstatementrow.FeeOnTheLine; } set { this.bankstatementrow.FeeOnTheLine = value; } }

        [Log("detailed")]
        public Double VATAmountLC { get { return bankstatementrow.VATAmountLC; } set { this.bankstatementrow.VATAmountLC = value; } }

        [Log("detailed")]
        public Double VATAmountFC { get { return bankstatementrow.VATAmountFC; } set { this.bankstatementrow.VATAmountFC = value; } }

        /// <summary>
        /// JournalEntryID through FeeProject have only getters, so callers cannot change them
        /// through this wrapper.
        /// </summary>
        public Int32 JournalEntryID { get { return bankstatementrow.JournalEntryID; } }

        public Int32 PaymentID { get { return bankstatementrow.PaymentID; } }

        /// <summary>
        /// The COM value is mapped to BankStatementDocTypeEnum on every read rather than cached.
        /// </summary>
        public BankStatementDocTypeEnum DocumentType { get { return Wrapper.Wrapper.ConvertEnum<BankStatementDocTypeEnum>(bankstatementrow.DocumentType); } }

        public PostingMethodEnum PostingMethod { get { return Wrapper.Wrapper.ConvertEnum<PostingMethodEnum>(bankstatementrow.PostingMethod); } }

        public String GLAccountforFee { get { return bankstatementrow.GLAccountforFee; } }

        public String FeeProfitCenter { get { return bankstatementrow.FeeProfitCenter; } }

        public String FeeProject { get { return bankstatementrow.FeeProject; } }

        public CylaLia.BaseLayer.DI.MultiplePayments MultiplePayments
        {
            get
            {
                // The null check creates one wrapper per row, so repeated reads return the same
                // object.
                if (multiplepayments == null)
                {
                    multiplepayments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MultiplePayments>(bankstatementrow.MultiplePayments, this);

                    // This runs only when the wrapper is created, so the wrapper is added to
                    // disposables once; the lambda re-reads the COM property when called.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = multiplepayments,
                        GetOriginSAPValueMethod = () => bankstatementrow.MultiplePayments,
                        NameProperty = "MultiplePayments"
                    });
                }

                return multiplepayments;
            }
        }

        [Log("detailed")]
        public String BPBankCode { get { return bankstatementrow.BPBankCode; } set { this.bankstatementrow.BPBankCode = value; } }

        #endregion BankStatementRow Members
    }
}
