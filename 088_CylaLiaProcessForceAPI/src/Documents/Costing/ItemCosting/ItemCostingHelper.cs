/*
 * Defines a settable record of overhead, material and resource costs for one item code, revision
 * and warehouse, nested in an otherwise empty helper class.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    public class ItemCostingHelper
    {
        public class CostingDetails
        {
            public string ItemCode { get; set; }

            public string Revision { get; set; }

            public string WhsCode { get; set; }

            /// <summary>
            /// Costs are stored as doubles, so sums of them can carry binary rounding error.
            /// </summary>
            public double FixedCostOverHead { get; set; }

            public double VariableCostOverhead { get; set; }

            public double MaterialCost { get; set; }

            public double ResourceCost { get; set; }

            public bool IsPhantom { get; set; }
        }
    }
}
