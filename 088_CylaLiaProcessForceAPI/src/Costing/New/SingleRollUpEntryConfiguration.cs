/*
 * Holds the options for costing one item and turns them into inputs for the roll-up and the
 * calculator. BuildRollUpParameters limits a range roll-up to this item, from ItemCode to
 * ItemCode, for one cost category across all warehouses. It passes the cost comparison object
 * through Parameters under COSTCOMPAREUDO. BuildCalculatorSettings starts a top-level calculation
 * for one resulting entry. GetCosingKey builds the matching key from item, revision and category.
 */
using CylaLia.ProcessForce.API.Costing.New.Calculator;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New {
    public class SingleRollUpEntryConfiguration {

        public string ItemCode { get; set; }

        public string CostCategory { get; set; }

        public bool OverStructure { get; set; }

        public bool UseFGBatchSize { get; set; }

        public bool UseCoproductOwnCost { get; set; }

        public bool UseScrapOwnCost { get; set; }

        public String Routing { get; set; }

        public String WhsCode { get; set; }

        public Double BatchSize { get; set; }

        /// <summary>
        /// Defaults to empty rather than null, so the roll-up parameters and the key carry an empty
        /// revision when none is set.
        /// </summary>
        public string Revision { get; set; } = string.Empty;

        public SingleItemSetup[] BatchSizes { get; set; }

        public bool UseOwnBatchSize { get; set; } = true;

        public ICostsComparison CostCompatationUdo { get; set; }

        public IItemCosting ItemCostingUdo { get; set; }

        public bool UseRealRawMaterialCosts { get; set; } = true;

        /// <summary>
        /// Key under which CostCompatationUdo is stored in the roll-up's Parameters.
        /// </summary>
        internal const string COSTCOMPAREUDO = "CCUDO";

        [Log(AttributePriority = 0, AttributeTargetMemberAttributes = MulticastAttributes.Public), Log]
        internal RollUpParameters BuildRollUpParameters() {
            // The Parameters initializer calls Add on the collection that RollUpParameters already
            // exposes instead of assigning a new one.
            return new RollUpParameters {
                ItemCodeFrom = ItemCode,
                ItemCodeTo = ItemCode,
                CostCategories = new List<string> { CostCategory },
                OverStructure = OverStructure,
                UseCoproductOwnCost = UseCoproductOwnCost,
                UseScrapOwnCost = UseScrapOwnCost,
                UseFGBatchSize = UseFGBatchSize,
                Warehouses = new List<string> { "all" },
                ItemCostingUdo = ItemCostingUdo,
                Revision = Revision,
                UseRealRawMaterialCosts= UseRealRawMaterialCosts,
                Parameters = { { COSTCOMPAREUDO, CostCompatationUdo } }
            };
        }

        [Log(AttributePriority = 0, AttributeTargetMemberAttributes = MulticastAttributes.Public), Log]
        internal CalculatorSettings BuildCalculatorSettings(IItemCostingEntry entry) {
            // Level 0 with quantity 1 marks the root of the calculation. The double batch size is
            // cast to decimal, so 2.5 becomes 2.5m, and NaN or infinity throws OverflowException.
            // When WhsCode is null or empty, the warehouse falls back to the bill of materials'
            // U_WhsCode, or to null if there is no bill of materials.
            return new CalculatorSettings {
                EntryPoint = entry.CostingKey,
                CurrentItemCosting = entry,
                Level = 0,
                QuantityToCalculate = 1,
                BatchSizeToCalculate = (decimal)this.BatchSize,
                WhsCode = String.IsNullOrEmpty(WhsCode) ? entry?.BillOfMaterial?.U_WhsCode : WhsCode,
                Routing = this.Routing
            };
        }

        [Log(AttributePriority = 0, AttributeTargetMemberAttributes = MulticastAttributes.Public), Log]
        internal ItemCostingKey GetCosingKey() {
            return new ItemCostingKey(this.ItemCode, this.Revision, this.CostCategory);
        }
    }
}
