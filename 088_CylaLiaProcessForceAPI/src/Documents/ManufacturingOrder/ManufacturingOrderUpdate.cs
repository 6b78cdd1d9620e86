/*
 * Holds planned cost figures for an item and for a resource as plain property bags; each
 * constructor sets every string to empty and every cost to zero, so readers never meet null text.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// With AttributeExclude set, the PostSharp Log aspect is switched off for this class, and the
    /// same attribute does so for the resource class below.
    /// </summary>
    [Log(AttributePriority = 1, AttributeExclude = true)]
    internal class ItemPlannedCostData
    {
        internal string DataType { get; set; }
        internal string ItemCode { get; set; }
        internal string RevisionCode { get; set; }
        internal string WarehouseCode { get; set; }
        internal double MaterialCost { get; set; }
        internal double ResourcesCost { get; set; }
        internal double FixedCost { get; set; }
        internal double VariableCost { get; set; }
        internal double TotalCost { get; set; }
        /// <summary>
        /// The constructor never sets this flag, so it starts false by the C# default.
        /// </summary>
        internal bool IsMissingRolledCostsEntry { get; set; }

        public ItemPlannedCostData()
        {
            DataType = "";
            ItemCode = "";
            RevisionCode = "";
            WarehouseCode = "";
            MaterialCost = 0.0;
            ResourcesCost = 0.0;
            FixedCost = 0.0;
            VariableCost = 0.0;
            TotalCost = 0.0;
        }
    }

    [Log(AttributePriority = 1, AttributeExclude = true)]
    internal class ResourcePlannedCostData
    {
        internal string ResourceCode { get; set; }
        internal string CostType { get; set; }
        internal double HourlyCost { get; set; }
        internal double FixedCost { get; set; }
        internal double VariableCost { get; set; }

        public ResourcePlannedCostData()
        {
            ResourceCode = "";
            CostType = "";
            HourlyCost = 0.0;
            FixedCost = 0.0;
            VariableCost = 0.0;
        }
    }
}
