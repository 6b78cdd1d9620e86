/*
 * Exposes six account-code properties of a GL account advanced rule by passing each read and write
 * straight through to the wrapped glaccountadvancedrule object, so the wrapper keeps no copy of
 * its own. Only the setters carry the PostSharp Log("detailed") aspect, so assignments are logged
 * while reads are not.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class GLAccountAdvancedRuleSap : BaseCOMBridge, BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// Nothing is checked or trimmed here: whatever string is assigned, null included, goes to
        /// the wrapped object unchanged.
        /// </summary>
        public string SalesCreditForeignAcc { get { return glaccountadvancedrule.SalesCreditForeignAcc; } [Log("detailed")] set { glaccountadvancedrule.SalesCreditForeignAcc = value; } }
        public string ForeignPurchaseCreditAcc { get { return glaccountadvancedrule.ForeignPurchaseCreditAcc; } [Log("detailed")] set { glaccountadvancedrule.ForeignPurchaseCreditAcc = value; } }
        public string SalesCreditEUAcc { get { return glaccountadvancedrule.SalesCreditEUAcc; } [Log("detailed")] set { glaccountadvancedrule.SalesCreditEUAcc = value; } }
        public string EUPurchaseCreditAcc { get { return glaccountadvancedrule.EUPurchaseCreditAcc; } [Log("detailed")] set { glaccountadvancedrule.EUPurchaseCreditAcc = value; } }
        public string PurchaseBalanceAccount { get { return glaccountadvancedrule.PurchaseBalanceAccount; } [Log("detailed")] set { glaccountadvancedrule.PurchaseBalanceAccount = value; } }
        public string WHIncomingCenvatAccount { get { return glaccountadvancedrule.WHIncomingCenvatAccount; } [Log("detailed")] set { glaccountadvancedrule.WHIncomingCenvatAccount = value; } }
    }
}
