namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    /// <summary>
    /// One scrap cost line as read from the temporary roll-up data, before it becomes a
    /// ScrapCosting. Each cost element is held as an amount with a percentage beside it.
    /// </summary>
    class TemporaryScrapCosting
    {
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public int SequenceNo { get; set; }
        public string ScrapCode { get; set; }
        public string WarehouseCode { get; set; }
        public DetailType Type { get; set; }
        public string PriceListId { get; set; }
        public decimal CostWhenZero { get; set; }
        public decimal Cost { get; set; }
        public decimal CostPercentage { get; set; }
        public decimal Resources { get; set; }
        public decimal ResourcesPercentage { get; set; }
        public decimal FixedOverhead { get; set; }
        public decimal FixedOverheadPercentage { get; set; }
        public decimal VariableOverhead { get; set; }
        public decimal VariableOverheadPercentage { get; set; }

        public TemporaryScrapCosting()
        {
            this.ScrapCode = string.Empty;
            this.WarehouseCode = string.Empty;
            this.Type = DetailType.Unknown;
            this.PriceListId = string.Empty;
        }
    }
}
