/*
 * Groups twelve costing values: an hourly rate, a fixed overhead and a variable overhead for each
 * of four phases (queue, run, setup and stock), with every value starting at zero.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class ResourceCostingData
    {
        /// <summary>
        /// Each phase repeats the same three values in the same order: hourly rate, fixed overhead,
        /// then variable overhead.
        /// </summary>
        public double QueueHourlyRate { get; set; }
        public double QueueFixedOverHead { get; set; }
        public double QueueVariableOverHead { get; set; }
        public double RunHourlyRate { get; set; }
        public double RunFixedOverHead { get; set; }
        public double RunVariableOverHead { get; set; }
        public double SetupHourlyRate { get; set; }
        public double SetupFixedOverHead { get; set; }
        public double SetupVariableOverHead { get; set; }
        public double StockHourlyRate { get; set; }
        public double StockFixedOverHead { get; set; }
        public double StockVariableOverHead { get; set; }

        /// <summary>
        /// Sets all twelve values to zero, so a new instance reads as zero cost until a caller
        /// assigns its rates.
        /// </summary>
        public ResourceCostingData()
        {
            QueueHourlyRate = 0;
            QueueFixedOverHead = 0;
            QueueVariableOverHead = 0;
            RunHourlyRate = 0;
            RunFixedOverHead = 0;
            RunVariableOverHead = 0;
            SetupHourlyRate = 0;
            SetupFixedOverHead = 0;
            SetupVariableOverHead = 0;
            StockHourlyRate = 0;
            StockFixedOverHead = 0;
            StockVariableOverHead = 0;
        }



    }
}
