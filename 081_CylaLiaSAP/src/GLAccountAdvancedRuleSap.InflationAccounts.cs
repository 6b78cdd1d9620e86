/*
 * Exposes six inflation and expense account codes of the advanced G/L account rule as read-write
 * string properties. Each getter and setter forwards straight to the matching member of the
 * glaccountadvancedrule object, so this class holds no copy of these values and does no checking
 * of its own.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;

    internal partial class GLAccountAdvancedRuleSap : CylaLia.SAP.BaseCom.BaseCOMBridge, GLAccountAdvancedRule
    {
        public string StockInflationAdjustAccount
        {
            get
            {
                // Reads the wrapped object on every call, so changes made to it through other
                // references show up here at once.
                return glaccountadvancedrule.StockInflationAdjustAccount;
            }
            set
            {
                // The value is passed on unchanged, with no trimming or validation, so null or
                // empty strings reach the wrapped object as given.
                glaccountadvancedrule.StockInflationAdjustAccount = value;
            }
        }

        public string StockInflationOffsetAccount
        {
            get
            {
                return glaccountadvancedrule.StockInflationOffsetAccount;
            }
            set
            {
                glaccountadvancedrule.StockInflationOffsetAccount = value;
            }
        }

        public string CostInflationAccount
        {
            get
            {
                return glaccountadvancedrule.CostInflationAccount;
            }
            set
            {
                glaccountadvancedrule.CostInflationAccount = value;
            }
        }

        public string CostInflationOffsetAccount
        {
            get
            {
                return glaccountadvancedrule.CostInflationOffsetAccount;
            }
            set
            {
                glaccountadvancedrule.CostInflationOffsetAccount = value;
            }
        }

        /// <summary>
        /// The shorter Act suffix is kept here, matching the name of the member it forwards to.
        /// </summary>
        public string ExpenseClearingAct
        {
            get
            {
                return glaccountadvancedrule.ExpenseClearingAct;
            }
            set
            {
                glaccountadvancedrule.ExpenseClearingAct = value;
            }
        }

        public string ExpenseOffsettingAccount
        {
            get
            {
                return glaccountadvancedrule.ExpenseOffsettingAccount;
            }
            set
            {
                glaccountadvancedrule.ExpenseOffsettingAccount = value;
            }
        }
    }
}
