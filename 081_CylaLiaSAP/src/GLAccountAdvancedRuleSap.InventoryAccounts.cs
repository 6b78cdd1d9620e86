/*
 * Exposes six inventory account codes of an advanced G/L account rule as string properties, each
 * forwarding reads and writes straight to the wrapped glaccountadvancedrule object, so this class
 * holds no copy.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule, IBaseSap
    {
        public string InventoryAccount
        {
            // PostSharp's Log attribute with AttributeExclude set removes this getter from
            // logging; every getter below does the same, while setters keep whatever logging the
            // class otherwise receives.
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.InventoryAccount;
            }
            set
            {
                // The value passes through unchecked, so null or empty strings reach
                // glaccountadvancedrule as given.
                glaccountadvancedrule.InventoryAccount = value;
            }
        }
        public string CostAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.CostAccount;
            }
            set
            {
                glaccountadvancedrule.CostAccount = value;
            }
        }
        public string TransferAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.TransferAccount;
            }
            set
            {
                glaccountadvancedrule.TransferAccount = value;
            }
        }
        public string VarienceAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.VarienceAccount;
            }
            set
            {
                glaccountadvancedrule.VarienceAccount = value;
            }
        }
        public string PriceDifferenceAcc
        {
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.PriceDifferenceAcc;
            }
            set
            {
                glaccountadvancedrule.PriceDifferenceAcc = value;
            }
        }
        public string NegativeInventoryAdjustmentAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return glaccountadvancedrule.NegativeInventoryAdjustmentAccount;
            }
            set
            {
                // As with every setter here, the assignment goes straight to the wrapped object,
                // with no validation or buffering in this partial part.
                glaccountadvancedrule.NegativeInventoryAdjustmentAccount = value;
            }
        }
    }
}
