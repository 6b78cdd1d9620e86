/*
 * Exposes the purchase-side G/L account codes of an advanced account rule as string properties.
 * Every getter and setter passes straight through to the wrapped glaccountadvancedrule object, and
 * no value is held in this class.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// Foreign Exchange Differences
        /// </summary>
        public string ForeignExpensAcc
        {
            // Reads from the wrapped object on each call, so changes made directly on that object
            // show up here.
            get { return glaccountadvancedrule.ForeignExpensAcc; }
            // Passes the string on unchanged, with no check of the account code at this layer.
            set { glaccountadvancedrule.ForeignExpensAcc = value; }
        }
        /// <summary>
        /// Purchase Account
        /// </summary>
        public string PurchaseAcct
        {
            get { return glaccountadvancedrule.PurchaseAcct; }
            set { glaccountadvancedrule.PurchaseAcct = value; }
        }
        /// <summary>
        /// Purchase Returns Account
        /// </summary>
        public string PAReturnAcct
        {
            get { return glaccountadvancedrule.PAReturnAcct; }
            set { glaccountadvancedrule.PAReturnAcct = value; }
        }
        /// <summary>
        /// Purchase Offsetting Account
        /// </summary>
        public string PurchaseOffsetAcct
        {
            get { return glaccountadvancedrule.PurchaseOffsetAcct; }
            set { glaccountadvancedrule.PurchaseOffsetAcct = value; }
        }
        /// <summary>
        /// Forex Gain/Loss Account
        /// </summary>
        public string ExchangeRateDifferencesAcct
        {
            // Maps to a different member of the wrapped object than ForeignExpensAcc, even though
            // both summaries concern exchange differences.
            get { return glaccountadvancedrule.ExchangeRateDifferencesAcct; }
            set { glaccountadvancedrule.ExchangeRateDifferencesAcct = value; }
        }
        /// <summary>
        /// Accrued Purchases Account
        /// </summary>
        public string GoodsClearingAcct
        {
            // Its summary says accrued purchases, but it reads and writes the wrapped object's
            // GoodsClearingAcct member.
            get { return glaccountadvancedrule.GoodsClearingAcct; }
            set { glaccountadvancedrule.GoodsClearingAcct = value; }
        }
    }
}
