namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    /// <summary>
    /// The target resource costing record that a rolled-over resource costing replaces.
    /// </summary>
    class ResourceCostingToDelete
    {
        public string Code { get; set; }
        public int DocumentEntry { get; set; }

        public ResourceCostingToDelete()
        {
            Code = "";
            DocumentEntry = 0;
        }
    }
}
