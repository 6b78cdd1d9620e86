namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class CostedBillOfMaterialsDataManager
    {
        internal string Token { get; set; }

        internal string CostCategoryCode { get; set; }

        /// <summary>
        /// True when the company does not run a continuous (perpetual) inventory system; the
        /// stored costs are then read without a warehouse.
        /// </summary>
        internal bool IsNonContinuousInventorySystem { get; set; }
    }
}
