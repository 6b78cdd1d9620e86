/*
 * Exposes six account-code settings of a period category as string properties: a dunning interest
 * account, a dunning fee account, and realized conversion-difference gain and loss accounts for AR
 * and AP. Each getter and setter passes the value straight through to the periodcategory object,
 * with no checks, conversion or caching. The PostSharp Log attribute on each property adds logging
 * around its accessors.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, BaseLayer.DI.PeriodCategory
    {
        [Log]
        public string DunningInterestAccount
        {
            set
            {
                // No check happens here, so a null or empty value reaches periodcategory exactly
                // as given.
                periodcategory.DunningInterestAccount = value;
            }
            get
            {
                {
                    return periodcategory.DunningInterestAccount;
                }
            }
        }

        [Log]
        public string DunningFeeAccount
        {
            set
            {
                periodcategory.DunningFeeAccount = value;
            }
            get
            {
                {
                    return periodcategory.DunningFeeAccount;
                }
            }
        }
        [Log]
        public string ARGainRealizedConversionDiff
        {
            set
            {
                // Gain and loss accounts are stored separately, so setting the AR gain account
                // leaves the AR loss account and both AP accounts unchanged.
                periodcategory.ARGainRealizedConversionDiff = value;
            }
            get
            {
                {
                    return periodcategory.ARGainRealizedConversionDiff;
                }
            }
        }
        [Log]
        public string ARLossRealizedConversionDiff
        {
            set
            {
                periodcategory.ARLossRealizedConversionDiff = value;
            }
            get
            {
                {
                    return periodcategory.ARLossRealizedConversionDiff;
                }
            }
        }
        [Log]
        public string APGainRealizedConversionDiff
        {
            set
            {
                periodcategory.APGainRealizedConversionDiff = value;
            }
            get
            {
                {
                    return periodcategory.APGainRealizedConversionDiff;
                }
            }
        }
        [Log]
        public string APLossRealizedConversionDiff
        {
            set
            {
                periodcategory.APLossRealizedConversionDiff = value;
            }
            get
            {
                {
                    return periodcategory.APLossRealizedConversionDiff;
                }
            }
        }
    }
}
