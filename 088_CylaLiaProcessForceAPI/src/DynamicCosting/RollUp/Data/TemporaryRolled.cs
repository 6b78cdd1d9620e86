/*
 * Holds one rolled-up costing line for an item revision: its line ids, bill-of-materials and usage
 * flags, routing and warehouse. It also holds three sets of the four cost components (material,
 * resources, fixed overhead and variable overhead) under the prefixes Atl, Ll and Ca. Key is
 * derived from ItemCode and RevisionCode through DynamicCostingDataManager.GetItemKey, as in the
 * other roll-up records, so a rolled line can be matched to its item by key. Unlike those records,
 * it has no conversion methods and no logging attribute.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    class TemporaryRolled
    {
        /// <summary>
        /// Derived on each read, so it follows later changes to ItemCode or RevisionCode.
        /// </summary>
        public string Key { get { return DynamicCostingDataManager.GetItemKey(this.ItemCode, this.RevisionCode); } }
        public string ItemCostingEntryId { get; set; }
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public bool IsBillOfMaterials { get; set; }
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string CostCategoryCode { get; set; }
        public bool IsUsed { get; set; }
        public string RoutingCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal AtlMaterial { get; set; }
        public decimal AtlResources { get; set; }
        public decimal AtlFixedOverhead { get; set; }
        public decimal AtlVariableOverhead { get; set; }
        public decimal LlMaterial { get; set; }
        public decimal LlResources { get; set; }
        public decimal LlFixedOverhead { get; set; }
        public decimal LlVariableOverhead { get; set; }
        public decimal CaMaterial { get; set; }
        public decimal CaResources { get; set; }
        public decimal CaFixedOverhead { get; set; }
        public decimal CaVariableOverhead { get; set; }

        /// <summary>
        /// Every string starts empty, both flags start false and all twelve cost fields start at
        /// zero. A new line therefore adds nothing if it is summed before it is filled.
        /// </summary>
        public TemporaryRolled()
        {
            this.ItemCostingEntryId = string.Empty;
            this.LineId = 0;
            this.LineNo = 0;
            this.IsBillOfMaterials = false;
            this.ItemCode = string.Empty;
            this.RevisionCode = string.Empty;
            this.CostCategoryCode = string.Empty;
            this.IsUsed = false;
            this.RoutingCode = string.Empty;
            this.WarehouseCode = string.Empty;
            this.AtlMaterial = decimal.Zero;
            this.AtlResources = decimal.Zero;
            this.AtlFixedOverhead = decimal.Zero;
            this.AtlVariableOverhead = decimal.Zero;
            this.LlMaterial = decimal.Zero;
            this.LlResources = decimal.Zero;
            this.LlFixedOverhead = decimal.Zero;
            this.LlVariableOverhead = decimal.Zero;
            this.CaMaterial = decimal.Zero;
            this.CaResources = decimal.Zero;
            this.CaFixedOverhead = decimal.Zero;
            this.CaVariableOverhead = decimal.Zero;
        }
    }
}
