/*
 * Exposes six purchase-side account code strings of the period category as read/write properties,
 * each forwarding get and set straight to the same-named member of the periodcategory field, so no
 * value is cached or checked here.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer;

    internal partial class PeriodCategorySap : BaseCOMBridge, BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// A set takes effect on periodcategory at once, and null or empty strings pass through
        /// unchanged, so any rule on account codes is left to that member.
        /// </summary>
        public string VendorDoubtfulDebtsAcct
        {
            get => periodcategory.VendorDoubtfulDebtsAcct;
            set => periodcategory.VendorDoubtfulDebtsAcct = value;
        }

        public string PurchaseAccount
        {
            get => periodcategory.PurchaseAccount;
            set => periodcategory.PurchaseAccount = value;
        }

        public string PurchaseReturnAccount
        {
            get => periodcategory.PurchaseReturnAccount;
            set => periodcategory.PurchaseReturnAccount = value;
        }

        public string PurchaseOffsetAccount
        {
            get => periodcategory.PurchaseOffsetAccount;
            set => periodcategory.PurchaseOffsetAccount = value;
        }

        /// <summary>
        /// Holds no copy of its own: a read after a set returns whatever
        /// periodcategory.EOYControlAccount then holds.
        /// </summary>
        public string EOYControlAccount
        {
            get => periodcategory.EOYControlAccount;
            set => periodcategory.EOYControlAccount = value;
        }

        public string ExchangeRateDifferencesAcct
        {
            get => periodcategory.ExchangeRateDifferencesAcct;
            set => periodcategory.ExchangeRateDifferencesAcct = value;
        }
    }
}
