namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    /// <summary>
    /// One costing detail line as read from the temporary roll-up data, before it becomes a
    /// Detail.
    /// </summary>
    class TemporaryDetail
    {
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public string WarehouseCode { get; set; }
        public DetailType Type { get; set; }
        public string PriceListId { get; set; }
        public decimal CostWhenZero { get; set; }
        public decimal Cost { get; set; }
        public decimal FixedOverhead { get; set; }
        public decimal FixedOverheadPercentage { get; set; }
        public decimal FixedOverheadOther { get; set; }
        public decimal VariableOverhead { get; set; }
        public decimal VariableOverheadPercentage { get; set; }
        public decimal VariableOverheadOther { get; set; }

        /// <summary>
        /// Strings start empty and Type starts as Unknown, so a detail that is never filled has no
        /// null values. The numeric fields stay at 0.
        /// </summary>
        public TemporaryDetail()
        {
            this.WarehouseCode = string.Empty;
            this.Type = DetailType.Unknown;
            this.PriceListId = string.Empty;
        }
    }
}
