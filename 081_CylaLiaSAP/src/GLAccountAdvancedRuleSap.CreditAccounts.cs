/*
 * Exposes six string account properties of the rule, and each one reads and writes straight
 * through to the member of the same name on the wrapped glaccountadvancedrule object, so no value
 * is cached or checked here.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule, CylaLia.BaseLayer.IBaseSap
    {
        public string StockInTransitAccount
        {
            // AttributeExclude removes the PostSharp Log aspect from this getter only, so reads
            // skip logging while the setter carries no such exclusion.
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.StockInTransitAccount; }
            // Assigns without validation, passing any string, null included, on unchanged.
            set { glaccountadvancedrule.StockInTransitAccount = value; }
        }

        public string ShippedGoodsAccount
        {
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.ShippedGoodsAccount; }
            set { glaccountadvancedrule.ShippedGoodsAccount = value; }
        }

        public string VATInRevenueAccount
        {
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.VATInRevenueAccount; }
            set { glaccountadvancedrule.VATInRevenueAccount = value; }
        }

        /// <summary>
        /// Follows the same pass-through pattern, with each name matching the wrapped member
        /// exactly.
        /// </summary>
        public string SalesCreditAcc
        {
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.SalesCreditAcc; }
            set { glaccountadvancedrule.SalesCreditAcc = value; }
        }

        public string PurchaseCreditAcc
        {
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.PurchaseCreditAcc; }
            set { glaccountadvancedrule.PurchaseCreditAcc = value; }
        }

        public string ExemptedCredits
        {
            [Log(AttributeExclude = true)]
            get { return glaccountadvancedrule.ExemptedCredits; }
            set { glaccountadvancedrule.ExemptedCredits = value; }
        }

    }
}
