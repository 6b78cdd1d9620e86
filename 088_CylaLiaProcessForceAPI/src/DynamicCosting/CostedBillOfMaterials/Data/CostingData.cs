namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// Stored costs of one costed line in four groups (Atl, Ll, Ca, Tc), each split into material,
    /// resources, fixed and variable overhead. The totals are the sums of their four parts.
    /// </summary>
    internal class CostingData
    {
        public string Type { get; set; }
        public string PriceListId { get; set; }

        public double AtlMaterial { get; set; }
        public double AtlResources { get; set; }
        public double AtlFixedOverHead { get; set; }
        public double AtlVariableOverHead { get; set; }
        public double LlMaterial { get; set; }
        public double LlResources { get; set; }
        public double LlFixedOverHead { get; set; }
        public double LlVariableOverHead { get; set; }
        public double CaMaterial { get; set; }
        public double CaResources { get; set; }
        public double CaFixedOverHead { get; set; }
        public double CaVariableOverHead { get; set; }
        public double TcMaterial { get; set; }
        public double TcResources { get; set; }
        public double TcFixedOverHead { get; set; }
        public double TcVariableOverHead { get; set; }

        /// <summary>
        /// Totals are computed on every read and never stored, so they always follow their parts.
        /// Atl parts of 10, 5, 2.5 and 0.5 give an AtlTotal of 18.
        /// </summary>
        public double AtlTotal
        {
            get { return AtlMaterial + AtlResources + AtlFixedOverHead + AtlVariableOverHead; }
        }
        public double LlTotal
        {
            get { return LlMaterial + LlResources + LlFixedOverHead + LlVariableOverHead; }
        }
        public double CaTotal
        {
            get { return CaMaterial + CaResources + CaFixedOverHead + CaVariableOverHead; }
        }
        public double TcTotal
        {
            get { return TcMaterial + TcResources + TcFixedOverHead + TcVariableOverHead; }
        }

        /// <summary>
        /// Type and PriceListId start as empty strings, not null. The sixteen cost parts start at
        /// 0, so every total starts at 0.
        /// </summary>
        public CostingData()
        {
            Type = "";
            PriceListId = "";
        }
    }
}
