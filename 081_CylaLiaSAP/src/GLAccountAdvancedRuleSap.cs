/*
 * Adapts an SAP Business One GL account advanced rule to the CylaLia DI interface. The constructor
 * stores the COM object, and each property reads or writes straight through to it, with no caching
 * or validation. The only exception is Token, a string kept in this wrapper alone and never passed
 * to SAP.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GLAccountAdvancedRule))]
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        /// <summary>
        /// Every SAP-backed accessor dereferences this field, so a null passed to the constructor
        /// surfaces as a NullReferenceException on first property access.
        /// </summary>
        private SAPbobsCOM.GLAccountAdvancedRule glaccountadvancedrule;
        private string tokenValue;
        public SAPbobsCOM.GLAccountAdvancedRule OriginalSapObject
        {
            get { return glaccountadvancedrule; }
            private set { glaccountadvancedrule = value; }
        }
        public GLAccountAdvancedRuleSap(SAPbobsCOM.GLAccountAdvancedRule __glaccountadvancedrule) { glaccountadvancedrule = __glaccountadvancedrule; }
        public string Token
        {
            get { return tokenValue; }
            set { tokenValue = value; }
        }
        public int AbsoluteEntry
        {
            // There is no setter, so callers can read this entry number but cannot change it.
            get { return glaccountadvancedrule.AbsoluteEntry; }
        }
        public string Period
        {
            get { return glaccountadvancedrule.Period; }
            set
            {
                glaccountadvancedrule.Period = value;
            }
        }
        public DateTime BeginningofFinancialYear
        {
            get { return glaccountadvancedrule.BeginningofFinancialYear; }
            set
            {
                glaccountadvancedrule.BeginningofFinancialYear = value;
            }
        }
        public int FinancialYear
        {
            get { return glaccountadvancedrule.FinancialYear; }
            set
            {
                glaccountadvancedrule.FinancialYear = value;
            }
        }
    }
}
