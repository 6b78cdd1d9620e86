/*
 * Holds one item's costing data: cost entities stored by string key, rolled cost entries,
 * coproduct entries and an optional bill of materials. Validate does nothing unless IsCalcuated is
 * set, and otherwise requires each cost's warehouse to have exactly one rolled entry, per filled
 * routing when a bill of materials exists. GetCosts, for calculated items with a bill of
 * materials, copies totals from the matching rolled entry into each cost and derives the overhead
 * amounts from them. Validate checks the same warehouse and routing matches that GetCosts reads.
 * Print serializes the whole entry to JSON.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class ItemCostingEntry : IItemCostingEntry
    {
        /// <summary>
        /// Used only to build the Costs store.
        /// </summary>
        private readonly IContainer _container;

        public ItemCostingEntry(IContainer container)
        {
            _container = container;
            Coproducts = new List<ICpScrCostEntry>();
            Rolled = new List<IRolledCostsEntry>();
            Costs = new BaseStore<string, ICostEntity>(container);
        }

        public string Code { get; set; }
        public bool HasToBeCalculated { get; set; }
        public ItemKey ItemKey { get; set; }
        public ItemCostingKey CostingKey { get; set; }

        public int LogInstance { get; set; }

        public int CostingCode { get; }
        public double BatchSize { get; set; }
        public List<ICpScrCostEntry> Coproducts { get; set; }
        public List<IRolledCostsEntry> Rolled { get; set; }
        public BaseStore<string, ICostEntity> Costs { get; set; }

        public IRolledReport RolledReport { get; set; }
        public IBillOfMaterial BillOfMaterial { get; set; }

        public bool HasBillOfMaterial()
        {
            return BillOfMaterial != null;
        }

        public bool IsCalcuated { get; set; }

        public string Print()
        {
            return JsonConvert.SerializeObject(this);
        }

        private string GetDefaultRouting()
        {
            if (HasBillOfMaterial())
            {
                // Gives null when no routing is flagged "Y" as the roll-up default; callers treat
                // null and empty alike.
                return BillOfMaterial.Routings.FirstOrDefault(p => p.U_IsRollUpDefault == "Y")?.U_RtgCode;
            }

            return string.Empty;
        }

        public IEnumerable<ICostEntity> GetCosts()
        {
            // Stays empty when the entry is not calculated.
            var costs = new List<ICostEntity>();
            
            if (IsCalcuated)
            {
                var defaultRouting = GetDefaultRouting();

                foreach (var cost in Costs)
                {
                    if (BillOfMaterial != null)
                    {
                        IRolledCostsEntry rolled = null;

                        // With a default routing, the rolled entry must match both warehouse and
                        // routing; otherwise the first entry for the warehouse is used.
                        if (!string.IsNullOrEmpty(defaultRouting))
                        {
                            rolled = Rolled.FirstOrDefault(p =>
                                p.U_WhsCode == cost.Value.U_WhsCode && p.U_RtgCode == defaultRouting);
                        }
                        else
                        {
                            rolled = Rolled.FirstOrDefault(p =>
                                p.U_WhsCode == cost.Value.U_WhsCode);
                        }

                        cost.Value.U_Total = rolled.TCTotal;
                        // The item's own cost is the rolled total less its fixed and variable
                        // parts, e.g. TCTotal 80, ItemFixed 20 and ItemVariable 10 give 50.
                        cost.Value.U_ItemCost = rolled.TCTotal - rolled.ItemFixed - rolled.ItemVariable;

                        // The percentage is stored as a whole number, so 10 with an item cost of
                        // 50 gives 5; adding U_FixOH 2 and U_FixOHOther 1 makes a subtotal of 8.
                        cost.Value.U_FixOHPrctCost = (cost.Value.U_FixOHPrct / 100) * cost.Value.U_ItemCost;
                        cost.Value.U_FixOHSubTotal = cost.Value.U_FixOHPrctCost + cost.Value.U_FixOH +
                                                     cost.Value.U_FixOHOther;

                        // Variable overhead follows the same percentage-plus-amounts rule as fixed
                        // overhead.
                        cost.Value.U_VarOHPrctCost = (cost.Value.U_VarOHPrct / 100) * cost.Value.U_ItemCost;
                        cost.Value.U_VarOHSubTotal = cost.Value.U_VarOHPrctCost + cost.Value.U_VarOH +
                                                     cost.Value.U_VarOHOther;
                    }

                    // Costs for items without a bill of materials are returned as stored.
                    costs.Add(cost.Value);
                }
            }

            return costs;
        }

        public bool Validate()
        {
            if (IsCalcuated)
            {
                if (HasBillOfMaterial())
                {
                    return ValidateRolledWithRevisions();
                }
                else
                {
                    return ValidateRolledWithoutRevisions();
                }
            }

            // Entries that are not calculated pass without any check.
            return true;
        }

        private bool ValidateRolledWithRevisions()
        {
            // Only routing rows that IsRowFilled reports as filled are checked.
            var validRouting = BillOfMaterial.Routings.Where(p => (p as ChildBeans).IsRowFilled());
            foreach (var routing in validRouting)
            {
                foreach (var cost in Costs)
                {
                    var count = Rolled.Count(p => p.U_WhsCode == cost.Value.U_WhsCode && p.U_RtgCode == routing.U_RtgCode);

                    // Zero matches means the warehouse and routing pair is missing, and more than
                    // one means it is duplicated; either case throws.
                    if (count != 1)
                    {
                        if (count == 0)
                        {
                            throw new ItemCostingValidationException(
                                $"Item {CostingKey.ToString()} in rolled does not have a whs {cost.Value.U_WhsCode} and Routing {routing.U_RtgCode}");
                        }
                        else if (count > 1)
                        {
                            throw new ItemCostingValidationException(
                                $"Item {CostingKey.ToString()} in rolled does Have dupliated entries {cost.Value.U_WhsCode} and Routing {routing.U_RtgCode}");
                        }
                    }

                }
            }

            return true;
        }

        private bool ValidateRolledWithoutRevisions()
        {
            foreach (var cost in Costs)
            {
                // Without a bill of materials, routing is ignored and only the warehouse must
                // match.
                var count = Rolled.Count(p => p.U_WhsCode == cost.Value.U_WhsCode);

                if (count != 1)
                {
                    if (count == 0)
                    {
                        throw new ItemCostingValidationException(
                            $"Item {CostingKey.ToString()} in rolled does not have a whs {cost.Value.U_WhsCode}");
                    }
                    else if (count > 1)
                    {
                        throw new ItemCostingValidationException(
                            $"Item {CostingKey.ToString()} in rolled does Have dupliated warehouses {cost.Value.U_WhsCode}");
                    }
                }
            }

            return true;
        }
    }
}
