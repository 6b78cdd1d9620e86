/*
 * Exposes six account-code string properties of a period category as pass-through accessors over
 * the periodcategory object, with no state of their own.
 */
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// Each getter reads periodcategory on every call and each setter writes to it at once, so
        /// no value is cached here.
        /// </summary>
        public string APGainRealizedExchngeDif { get => periodcategory.APGainRealizedExchngeDif; set => periodcategory.APGainRealizedExchngeDif = value; }
        public string ARGainRealizedExchngeDif { get => periodcategory.ARGainRealizedExchngeDif; set => periodcategory.ARGainRealizedExchngeDif = value; }
        public string IncreaseGLAccount { get => periodcategory.IncreaseGLAccount; set => periodcategory.IncreaseGLAccount = value; }
        public string SalesReturns { get => periodcategory.SalesReturns; set => periodcategory.SalesReturns = value; }
        public string CostOfGoodsSold { get => periodcategory.CostOfGoodsSold; set => periodcategory.CostOfGoodsSold = value; }
        /// <summary>
        /// No null or format check happens here; any string passed goes to periodcategory
        /// unchanged.
        /// </summary>
        public string AllocationAcc { get => periodcategory.AllocationAcc; set => periodcategory.AllocationAcc = value; }
    }
}
