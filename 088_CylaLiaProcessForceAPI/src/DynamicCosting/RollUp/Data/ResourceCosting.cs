/*
 * Holds the hourly rate and overhead settings for one resource cost entry and derives the full
 * hourly cost from them. Fixed and variable overheads each add an absolute amount, a percentage of
 * HourlyRate and an other amount into a subtotal. Total adds both subtotals to the rate, and every
 * derived value is recomputed on each read. Convert maps a two-letter code onto CostType.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class ResourceCosting
    {
        #region Constructors        
        public ResourceCosting()
        {
            ResourceCostingEntryId = "";
            CostType = ResourceCostType.Unknown;
            HourlyRate = decimal.Zero;
            FixedOverhead = decimal.Zero;
            FixedOverheadPercentage = decimal.Zero;
            FixedOverheadOther = decimal.Zero;
            VariableOverhead = decimal.Zero;
            VariableOverheadPercentage = decimal.Zero;
            VariableOverheadOther = decimal.Zero;
        }
        #endregion Constructors

        #region Properties - General                 
        public string ResourceCostingEntryId { get; set; }
        public ResourceCostType CostType { get; set; }
        public decimal HourlyRate { get; set; }
        public decimal FixedOverhead { get; set; }
        public decimal FixedOverheadPercentage { get; set; }
        /// <summary>
        /// Percentages are whole numbers, not fractions: an HourlyRate of 50 with a percentage of
        /// 10 gives 50 * 10 / 100 = 5.
        /// </summary>
        public decimal FixedOverheadPercentageCost
        {
            get
            {
                return HourlyRate * FixedOverheadPercentage / 100;
            }
        }
        public decimal FixedOverheadOther { get; set; }
        public decimal FixedOverheadSubTotal
        {
            get
            {
                return FixedOverhead + FixedOverheadPercentageCost + FixedOverheadOther;
            }
        }
        public decimal VariableOverhead { get; set; }
        public decimal VariableOverheadPercentage { get; set; }
        /// <summary>
        /// Based on HourlyRate alone, like the fixed percentage, so changing the rate changes both
        /// percentage costs.
        /// </summary>
        public decimal VariableOverheadPercentageCost
        {
            get
            {
                return HourlyRate * VariableOverheadPercentage / 100;
            }
        }
        public decimal VariableOverheadOther { get; set; }
        public decimal VariableOverheadSubTotal
        {
            get
            {
                return VariableOverhead + VariableOverheadPercentageCost + VariableOverheadOther;
            }
        }
        /// <summary>
        /// Example: with a rate of 50, fixed overhead of 5 + 10% (5) + 0 = 10, and variable
        /// overhead of 0 + 20% (10) + 0 = 10, the Total is 70.
        /// </summary>
        public decimal Total
        {
            get
            {
                return HourlyRate + FixedOverheadSubTotal + VariableOverheadSubTotal;
            }
        }
        #endregion Properties - General
        /// <summary>
        /// Matches case-sensitively. Any other code, including null, sets Unknown, and the code TT
        /// maps to StockTime.
        /// </summary>
        public void Convert(string resourceCostType)
        {
            switch (resourceCostType)
            {
                case "QT":
                    CostType = ResourceCostType.QueueTime;
                    break;
                case "ST":
                    CostType = ResourceCostType.SetupTime;
                    break;
                case "RT":
                    CostType = ResourceCostType.RunTime;
                    break;
                case "TT":
                    CostType = ResourceCostType.StockTime;
                    break;
                default:
                    CostType = ResourceCostType.Unknown;
                    break;
            }
        }

    }
}
