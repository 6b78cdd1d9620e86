/*
 * Exposes six settings of the period category by forwarding each getter and setter to the
 * same-named member of the periodcategory field, so this partial class keeps no copy of its own.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// Neither accessor checks or trims the value; the string is handed on as given, and any
        /// rules about it are left to the wrapped object.
        /// </summary>
        public string StockRevaluationOffsetAcct
        {
            get
            {
                return periodcategory.StockRevaluationOffsetAcct;
            }
            set
            {
                periodcategory.StockRevaluationOffsetAcct = value;
            }
        }

        public string WIPMaterialAccount
        {
            get
            {
                return periodcategory.WIPMaterialAccount;
            }
            set
            {
                periodcategory.WIPMaterialAccount = value;
            }
        }

        public string InvoicePaymentBP
        {
            get
            {
                return periodcategory.InvoicePaymentBP;
            }
            set
            {
                periodcategory.InvoicePaymentBP = value;
            }
        }

        /// <summary>
        /// A read after a write returns what the wrapped object reports, not a value cached here.
        /// </summary>
        public string GLRevaluationOffsetAccount
        {
            get
            {
                return periodcategory.GLRevaluationOffsetAccount;
            }
            set
            {
                periodcategory.GLRevaluationOffsetAccount = value;
            }
        }

        public string OverpaymentsAPAccount
        {
            get
            {
                return periodcategory.OverpaymentsAPAccount;
            }
            set
            {
                periodcategory.OverpaymentsAPAccount = value;
            }
        }

        /// <summary>
        /// Each accessor names its wrapped member directly, so a new setting here needs a matching
        /// member on that object.
        /// </summary>
        public string UnderpaymentsAPAccount
        {
            get
            {
                return periodcategory.UnderpaymentsAPAccount;
            }
            set
            {
                periodcategory.UnderpaymentsAPAccount = value;
            }
        }
    }
}
