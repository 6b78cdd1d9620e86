/*
 * Exposes bill-of-exchange account settings of a period category as string properties, each
 * forwarding its getter and setter to the same-named member of the wrapped periodcategory object,
 * with no local copy, check or conversion.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using System;

    internal partial class PeriodCategorySap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory, IDisposable, IBaseSap
    {
        /// <summary>
        /// The getter reads from the wrapped object on every call, not from a field of this class.
        /// </summary>
        public string CustomerBillofExchangePres
        {
            get
            {
                return this.periodcategory.CustomerBillofExchangePres;
            }
            set
            {
                this.periodcategory.CustomerBillofExchangePres = value;
            }
        }
        public string CustomerBillofExchngeDisc
        {
            get
            {
                return this.periodcategory.CustomerBillofExchngeDisc;
            }
            set
            {
                this.periodcategory.CustomerBillofExchngeDisc = value;
            }
        }
        public string CustomerUnpaidBoE
        {
            get
            {
                return this.periodcategory.CustomerUnpaidBoE;
            }
            set
            {
                this.periodcategory.CustomerUnpaidBoE = value;
            }
        }
        /// <summary>
        /// Nothing is validated here, so a null or empty value is passed to the wrapped object as
        /// given.
        /// </summary>
        public string BoEAccountsPayable
        {
            get
            {
                return this.periodcategory.BoEAccountsPayable;
            }
            set
            {
                this.periodcategory.BoEAccountsPayable = value;
            }
        }
        /// <summary>
        /// This forwards to BoEAccountsPayable2 on the wrapped object, not to the
        /// BoEAccountsPayable member above.
        /// </summary>
        public string BoEAccountsPayable2
        {
            get
            {
                return this.periodcategory.BoEAccountsPayable2;
            }
            set
            {
                this.periodcategory.BoEAccountsPayable2 = value;
            }
        }
        /// <summary>
        /// Like the other properties here, this holds no state of its own.
        /// </summary>
        public string CustomerDoubtfulDebtsAcct
        {
            get
            {
                return this.periodcategory.CustomerDoubtfulDebtsAcct;
            }
            set
            {
                this.periodcategory.CustomerDoubtfulDebtsAcct = value;
            }
        }
    }
}
