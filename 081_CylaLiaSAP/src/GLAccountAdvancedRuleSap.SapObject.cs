/*
 * Lets callers read or replace the wrapped rule object behind this bridge through two base-class
 * overrides.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;


namespace CylaLia.SAP
{
    internal partial class GLAccountAdvancedRuleSap : BaseCOMBridge, CylaLia.BaseLayer.DI.GLAccountAdvancedRule
    {
        public override object GetOriginalSapObject() { return this.glaccountadvancedrule; }
        /// <summary>
        /// An object of the wrong type makes the cast throw, so the stored rule stays unchanged.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { this.glaccountadvancedrule = (GLAccountAdvancedRule)newObject; }
    }
}
