/*
 * Exposes six clearing and offset account codes of a period category as string properties. Each
 * property reads and writes straight through to the matching member of the wrapped periodcategory
 * object, so nothing is cached here and a set takes effect on that object at once.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap : BaseCom.BaseCOMBridge, BaseLayer.DI.PeriodCategory, BaseLayer.IBaseSap
    {
        /// <summary>
        /// Any get or set on these properties throws NullReferenceException while periodcategory is
        /// null.
        /// </summary>
        public string GoodsClearingAcc { get => periodcategory.GoodsClearingAcc; set => periodcategory.GoodsClearingAcc = value; }
        public string ExpenseClearingAccount { get => periodcategory.ExpenseClearingAccount; set => periodcategory.ExpenseClearingAccount = value; }
        public string ExpenseOffsetAccount { get => periodcategory.ExpenseOffsetAccount; set => periodcategory.ExpenseOffsetAccount = value; }
        public string CostofSaleRevaluationAcct { get => periodcategory.CostofSaleRevaluationAcct; set => periodcategory.CostofSaleRevaluationAcct = value; }
        public string RepomoAccount { get => periodcategory.RepomoAccount; set => periodcategory.RepomoAccount = value; }
        public string WIPMaterialVarianceAccount { get => periodcategory.WIPMaterialVarianceAccount; set => periodcategory.WIPMaterialVarianceAccount = value; }
    }
}
