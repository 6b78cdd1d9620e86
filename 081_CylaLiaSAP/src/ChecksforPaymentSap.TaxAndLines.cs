/*
 * Exposes part of a payment-check object as properties that read from and write to the underlying
 * SAPbobsCOM object held in `checksforpayment`. Most properties pass values straight through,
 * while the enum property converts between the wrapper's `BoYesNoEnum` and the SAPbobsCOM one.
 * `Lines` is created on first access, then cached and registered in `disposables`.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ChecksforPaymentSap : BaseCOMBridge, ChecksforPayment
    {
        public string Address
        {
            get
            {
                return checksforpayment.Address;
            }

            set
            {
                this.checksforpayment.Address = value;
            }
        }

        public BoYesNoEnum CreateJournalEntry
        {
            get
            {
                // Converts the SAPbobsCOM value into the wrapper's own `BoYesNoEnum`, and the
                // setter converts back the other way, so callers never touch the COM enum type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(checksforpayment.CreateJournalEntry);
            }

            set
            {
                this.checksforpayment.CreateJournalEntry = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// This property and the following date, tax total and `PrintedBy` properties have no
        /// setter, so they can only be read.
        /// </summary>
        public DateTime UpdateDate
        {
            get
            {
                return checksforpayment.UpdateDate;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return checksforpayment.CreationDate;
            }
        }

        public double TaxTotal
        {
            get
            {
                return checksforpayment.TaxTotal;
            }
        }

        public DateTime TaxDate
        {
            get
            {
                return checksforpayment.TaxDate;
            }
        }

        public double DeductionRefundAmount
        {
            get
            {
                return checksforpayment.DeductionRefundAmount;
            }

            set
            {
                this.checksforpayment.DeductionRefundAmount = value;
            }
        }

        public int PrintedBy
        {
            get
            {
                return checksforpayment.PrintedBy;
            }
        }

        public ChecksforPaymentLines Lines
        {
            get
            {
                // Only the first access creates the wrapper, and later calls return the cached
                // `lines`. Without this check, each read would build a new wrapper and add another
                // descriptor to `disposables`.
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ChecksforPaymentLines>(checksforpayment.Lines, this);
                    // The descriptor keeps the wrapper together with a delegate that reads
                    // `checksforpayment.Lines` again, so the original COM value can be fetched
                    // later by name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => checksforpayment.Lines, NameProperty = nameof(Lines) });
                }
                return lines;
            }
        }

        public string CountryCode
        {
            get
            {
                return checksforpayment.CountryCode;
            }

            set
            {
                this.checksforpayment.CountryCode = value;
            }
        }

        public string TotalinWords
        {
            get
            {
                return checksforpayment.TotalinWords;
            }

            set
            {
                this.checksforpayment.TotalinWords = value;
            }
        }
    }
}
