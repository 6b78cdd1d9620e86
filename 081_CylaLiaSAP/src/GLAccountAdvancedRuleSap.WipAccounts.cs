/*
 * Exposes six account-code settings of a G/L account advanced rule as string properties that pass
 * straight through to the wrapped glaccountadvancedrule object, with no validation or caching of
 * their own.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// No value is stored in this class, so each read returns the wrapped object's current
        /// value, including changes made to that object elsewhere; the properties below follow the
        /// same pattern.
        /// </summary>
        public string GLDecreaseAcct { get => glaccountadvancedrule.GLDecreaseAcct; set => glaccountadvancedrule.GLDecreaseAcct = value; }

        public string GLIncreaseAcct { get => glaccountadvancedrule.GLIncreaseAcct; set => glaccountadvancedrule.GLIncreaseAcct = value; }

        public string WipAccount { get => glaccountadvancedrule.WipAccount; set => glaccountadvancedrule.WipAccount = value; }

        public string WipVarianceAccount { get => glaccountadvancedrule.WipVarianceAccount; set => glaccountadvancedrule.WipVarianceAccount = value; }

        public string WipOffsetProfitAndLossAccount { get => glaccountadvancedrule.WipOffsetProfitAndLossAccount; set => glaccountadvancedrule.WipOffsetProfitAndLossAccount = value; }

        public string InventoryOffsetProfitAndLossAccount { get => glaccountadvancedrule.InventoryOffsetProfitAndLossAccount; set => glaccountadvancedrule.InventoryOffsetProfitAndLossAccount = value; }
    }
}
