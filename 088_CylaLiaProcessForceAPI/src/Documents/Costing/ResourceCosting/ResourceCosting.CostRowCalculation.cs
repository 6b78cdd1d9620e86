/*
 * Fills a form from this costing object, recomputes the derived overhead amounts for one line of
 * the costs collection, and loads a costing record by resource and cost category. The row
 * calculation works on whichever line the costs collection currently points at, so it moves to the
 * requested line before reading any fields.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {
        public override void LoadToForm(Form frm)
        {
            BeforeLoadToForm(frm);
            LoadToFromBodyNew(frm, true);
            AfterLoadToForm(frm);
        }

        /// <summary>
        /// Rows outside 0..Count-1 are skipped silently. Percent costs are computed before the
        /// subtotals, and subtotals before the total, because each step reads the previous one:
        /// HourRate 50, FixOHPrct 10 gives 5; with FixOH 2 and FixOHOther 1 the fixed subtotal is
        /// 8.
        /// </summary>
        private void CalculateCostsRow(int row)
        {
            if (row < 0 || row >= Costs.Count)
            {
                return;
            }

            Costs.SetCurrentLine(row);

            (Costs as ResourceCostingCosts).U_FixOHPrctCost = (Costs.U_FixOHPrct * Costs.U_HourRate) / 100;
            (Costs as ResourceCostingCosts).U_FixOHSubTotal = Costs.U_FixOH + Costs.U_FixOHPrctCost + Costs.U_FixOHOther;
            (Costs as ResourceCostingCosts).U_VarOHPrctCost = (Costs.U_VarOHPrct * Costs.U_HourRate) / 100;
            (Costs as ResourceCostingCosts).U_VarOHSubTotal = Costs.U_VarOH + Costs.U_VarOHPrctCost + Costs.U_VarOHOther;
            (Costs as ResourceCostingCosts).U_Total = Costs.U_HourRate + Costs.U_FixOHSubTotal + Costs.U_VarOHSubTotal;
        }

        public bool Get(string resourceCode, string costCategoryCode)
        {
            // Empty or null codes return false before any query runs.
            if (string.IsNullOrEmpty(resourceCode) || string.IsNullOrEmpty(costCategoryCode))
            {
                return false;
            }

            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORCT";
                qm.SetSimpleResultFields(new string[]
                {
                        "Code"
                });
                qm.SetSimpleWhereFields(new string[]
                {
                        nameof(U_RscCode),
                        nameof(U_CostCategoryCode)
                });

                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token,
                    resourceCode,
                    costCategoryCode))
                {
                    if (rs.RecordCount == 0)
                    {
                        return false;
                    }

                    // Only the first matching Code is loaded, and a nonzero result from GetByKey
                    // is reported as false.
                    if (GetByKey(rs.Fields.Item("Code").Value) != 0)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original exception kept as the inner exception.
                throw new Exception($"Resource costing data retriving failed. {ex.Message}", ex);
            }
        }
    }
}
