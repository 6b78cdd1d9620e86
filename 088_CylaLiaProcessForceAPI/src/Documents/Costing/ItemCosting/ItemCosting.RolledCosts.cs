/*
 * Resets or recomputes the rolled cost precision rows of an item costing from its costing detail
 * lines. Rows are matched by warehouse code: with per-warehouse costing, only used rows with the
 * detail's warehouse are touched; otherwise only rows with warehouse "ALL". UpdateCosts
 * recalculates every detail before rolling the results into these rows, so detail values must be
 * current before a rolled recalculation.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    partial class ItemCosting : UDOBean, IItemCosting
    {
        public void NeutralizeRolledCosts()
        {
            foreach (IItemCostingRolledCostPrecision rc in RolledCostPrecision)
                rc.Neutralize();
        }

        public void NeutralizeRolledCosts(List<string> warehouses)
        {
            var chosenWarehouses = warehouses;
            // With per-warehouse costing, a null or empty list resets nothing. Otherwise the list
            // is ignored and the "ALL" rows are reset.
            if (this.IsItemCostManagedPerWarehouse && (chosenWarehouses == null || chosenWarehouses.Count == 0))
                return;

            if (this.IsItemCostManagedPerWarehouse)
            {
                foreach (IItemCostingRolledCostPrecision rc in RolledCostPrecision.Where(rc => rc.DS_IsUsed && chosenWarehouses.Contains(rc.U_WhsCode)))
                    rc.Neutralize();
            }
            else
            {
                foreach (IItemCostingRolledCostPrecision rc in RolledCostPrecision.Where(rc => rc.U_WhsCode == "ALL"))
                    rc.Neutralize();
            }
        }

        public void RecalculateRolledCostsForWarehouse(string whsCode)
        {
            if (String.IsNullOrEmpty(whsCode))
                return;

            foreach (IItemCostingCostingDetails cd in CostingDetails)
            {
                // Details for other warehouses are skipped. If several details share the code,
                // each one overwrites the same rows in turn, so the last one wins.
                if (cd.U_WhsCode != whsCode)
                    continue;

                IEnumerable<IItemCostingRolledCostPrecision> rolledCostForCosting = null;
                if (IsItemCostManagedPerWarehouse)
                {
                    rolledCostForCosting = RolledCostPrecision.Where(rc => rc.DS_IsUsed && rc.U_WhsCode == cd.U_WhsCode);
                }
                else
                {
                    rolledCostForCosting = RolledCostPrecision.Where(rc => rc.U_WhsCode == "ALL");
                }

                foreach (IItemCostingRolledCostPrecision rc in rolledCostForCosting)
                {
                    // For BOM items with detail type "AN" or "AC", each overhead total sums the
                    // row's ATL, LL and CA parts, floors the sum at zero, then adds the detail
                    // subtotal. For example, parts 5, -8 and 1 give -2, which becomes 0, and a
                    // subtotal of 3 makes 3. Material and ATL fields are left unchanged.
                    if ((cd.U_Type == "AN" || cd.U_Type == "AC") && this.DS_IsBom)
                    {
                        rc.TCFixOH = rc.ATLFixOH + rc.LLFixOH + rc.CAFixOH;
                        if (rc.TCFixOH < 0)
                            rc.TCFixOH = 0;
                        rc.TCFixOH += Convert.ToDecimal(cd.U_FixOHSubTotal);

                        rc.TCVarOH = rc.ATLVarOH + rc.LLVarOH + rc.CAVarOH;
                        if (rc.TCVarOH < 0)
                            rc.TCVarOH = 0;
                        rc.TCVarOH += Convert.ToDecimal(cd.U_VarOHSubTotal);
                    }
                    else
                    {
                        // Otherwise values come straight from the detail, and a cost of zero or
                        // less falls back to U_WhenZero. For example, cost 0 with WhenZero 4 sets
                        // both material fields to 4.
                        rc.ATLMaterial = rc.TCMaterial = Convert.ToDecimal(cd.U_ItemCost) <= 0 ? Convert.ToDecimal(cd.U_WhenZero) : Convert.ToDecimal(cd.U_ItemCost);

                        rc.ATLFixOH = rc.TCFixOH = Convert.ToDecimal(cd.U_FixOHSubTotal);

                        rc.ATLVarOH = rc.TCVarOH = Convert.ToDecimal(cd.U_VarOHSubTotal);

                        rc.ATLTotal = rc.ATLFixOH + rc.ATLVarOH + rc.ATLMaterial;
                    }
                    // In both branches the total is copied from the detail rather than summed from
                    // the parts.
                    rc.TCTotal = Convert.ToDecimal(cd.U_Total);
                }
            }
        }
        private void UpdateCosts()
        {

            foreach (IItemCostingCostingDetails cd in CostingDetails)
            {
                cd.Recalculate();
            }
            RecalculateRolledCosts();
        }

        public void RecalculateRolledCosts()
        {
            // A warehouse that appears in several details is recalculated once for each
            // occurrence.
            foreach (IItemCostingCostingDetails cd in CostingDetails)
                RecalculateRolledCostsForWarehouse(cd.U_WhsCode);
        }

        public void RecalculateRolledCosts(List<string> warehouses)
        {
            // A null list becomes empty, so even without per-warehouse costing no details match
            // and nothing is recalculated, unlike NeutralizeRolledCosts.
            var chosenWarehouses = warehouses ?? new List<string>();
            if (this.IsItemCostManagedPerWarehouse && (chosenWarehouses == null || chosenWarehouses.Count == 0))
                return;

            foreach (IItemCostingCostingDetails cd in CostingDetails.Where(cd => chosenWarehouses.Contains(cd.U_WhsCode)))
                RecalculateRolledCostsForWarehouse(cd.U_WhsCode);
        }
    }
}
