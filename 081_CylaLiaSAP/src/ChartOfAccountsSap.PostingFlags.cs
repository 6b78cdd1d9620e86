/*
 * Exposes posting-related flags of the wrapped chartofaccounts object. Each yes/no property
 * converts between the wrapper's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum through
 * Wrapper.ConvertEnum in both directions, while the closing account string passes straight
 * through. Every get and set reaches the underlying object directly with no caching, so values
 * stay in step with it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ChartOfAccountsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ChartOfAccounts
    {
        public BoYesNoEnum BlockManualPosting
        {
            // The value is read afresh on each get, so a change made directly on the underlying
            // object shows up here at once.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.BlockManualPosting); }
            set
            {
                chartofaccounts.BlockManualPosting = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BoYesNoEnum CashFlowRelevant
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.CashFlowRelevant); }
            set
            {
                chartofaccounts.CashFlowRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public BoYesNoEnum PCN874ReportRelevant
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.PCN874ReportRelevant); }
            set
            {
                chartofaccounts.PCN874ReportRelevant = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// Unlike the flags, this value needs no enum conversion, and this property neither checks
        /// nor trims it.
        /// </summary>
        public string PrimaryClosingAccount
        {
            get
            {
                return chartofaccounts.PrimaryClosingAccount;
            }
            set
            {
                chartofaccounts.PrimaryClosingAccount = value;
            }
        }
        public BoYesNoEnum CostAccountingOnly
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(chartofaccounts.CostAccountingOnly);
            }

            set
            {
                chartofaccounts.CostAccountingOnly = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
