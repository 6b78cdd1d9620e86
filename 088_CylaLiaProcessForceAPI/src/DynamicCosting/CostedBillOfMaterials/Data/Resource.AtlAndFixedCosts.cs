/*
 * Computes per-unit setup, stock, queue and run costs for a resource on an operation by spreading
 * an hourly rate or fixed overhead over a batch enlarged for yield. Every method returns 0 when
 * batchSize is not positive or Costing is null, and reports an infinite or NaN time-based result
 * as 0. The setup, stock and queue methods share one shape and differ only in which rate type,
 * time and Costing figure they read. Run cost also counts machine cycles and temporarily rescales
 * RunTime, restoring it before returning.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class Resource
    {
        /// <summary>
        /// The time is operation.ResultQuantity when the operation is used in time calculation and
        /// SetupRate is not fixed hours, fixed minutes or pieces per hour; otherwise it is
        /// SetupTimeInHours scaled for yield. It is multiplied by the setup hourly rate and divided
        /// by the enlarged batch.
        /// </summary>
        public double GetAtlSetupCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0) return 0;
            if (Costing == null) return 0;

            // Yield is a percentage: a batch of 100 at yield 80 becomes 125, so losses raise the
            // quantity the cost is spread over.
            if (!operation.IgnoreYield)
                batchSize = batchSize * 100 / yield;

            // With yield 80 the modifier is 1.25; 2 setup hours at a rate of 50 give 2 × 1.25 × 50
            // / 125 = 1 per unit.
            var yieldModifier = !operation.IgnoreYield ? 100.0 / yield : 1;

            double time = 0;

            // When isDynamic is set the result is multiplied by NoOfResources; otherwise a single
            // resource is costed.
            if (operation.UseInTimeCalculation && SetupRate != RateType.FixedHours && SetupRate != RateType.FixedMinutes && SetupRate != RateType.PiecesPerHour)
                time = (isDynamic ? NoOfResources : 1) * ((operation.ResultQuantity * Costing.SetupHourlyRate) / batchSize);
            else
                time = (isDynamic ? NoOfResources : 1) * ((SetupTimeInHours * yieldModifier * Costing.SetupHourlyRate) / batchSize);


            // A yield of zero makes the batch infinite or the modifier infinite, giving infinity
            // or NaN, which is returned as 0.
            if (double.IsInfinity(time) || double.IsNaN(time)) return 0;
            return time;
        }

        /// <summary>
        /// Same calculation as setup cost, driven by StockRate, StockTimeInHours and the stock
        /// hourly rate.
        /// </summary>
        public double GetAtlStockCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0) return 0;
            if (Costing == null) return 0;

            if (!operation.IgnoreYield)
                batchSize = batchSize * 100 / yield;

            var yieldModifier = !operation.IgnoreYield ? 100.0 / yield : 1;

            double time = 0;

            if (operation.UseInTimeCalculation && StockRate != RateType.FixedHours && StockRate != RateType.FixedMinutes && StockRate != RateType.PiecesPerHour)
                time = (isDynamic ? NoOfResources : 1) * ((operation.ResultQuantity * Costing.StockHourlyRate) / batchSize);
            else
                time = (isDynamic ? NoOfResources : 1) * ((StockTimeInHours * yieldModifier * Costing.StockHourlyRate) / batchSize);

            if (double.IsInfinity(time) || double.IsNaN(time)) return 0;
            return time;
        }

        /// <summary>
        /// Same calculation as setup cost, but the time is priced at the queue fixed overhead
        /// instead of an hourly rate.
        /// </summary>
        public double GetFixedQueueCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0) return 0;
            if (Costing == null) return 0;

            if (!operation.IgnoreYield)
                batchSize = batchSize * 100 / yield;

            var yieldModifier = !operation.IgnoreYield ? 100.0 / yield : 1;

            double time = 0;
            if (operation.UseInTimeCalculation && QueueRate != RateType.FixedHours && QueueRate != RateType.FixedMinutes && QueueRate != RateType.PiecesPerHour)
                time = (isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.QueueFixedOverHead / batchSize);
            else
                time = (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * yieldModifier * Costing.QueueFixedOverHead / batchSize);

            if (double.IsInfinity(time) || double.IsNaN(time)) return 0;
            return time;
        }

        public double GetFixedRunCosts(double batchSize, RateType runRate, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            // For pieces-based run rates RunTime is divided by parentQty for the duration of the
            // call, so members reading RunTime see the per-parent value; a parentQty of zero
            // yields an infinite or NaN RunTime.
            var oldRunTime = RunTime;
            if (RunRate == RateType.PiecesPerHour || RunRate == RateType.PiecesPerMinute ||
                RunRate == RateType.PiecesPerSecond)
            {
                RunTime = oldRunTime / parentQty;
            }
            try
            {
                if (batchSize <= 0) return 0;
                if (Costing == null) return 0;

                if (!operation.IgnoreYield)
                    batchSize = batchSize * 100 / yield;

                var yieldModifier = !operation.IgnoreYield ? 100.0 / yield : 1;

                if (HasCycles)
                {
                    // Cycles are counted by adding CycleCapacity until it covers the
                    // yield-adjusted batch, e.g. capacity 40 and batch 100 gives 3 cycles. A
                    // CycleCapacity of zero or less, or an infinite batch, counts as a single
                    // cycle.
                    var resultQuantity = CycleCapacity;
                    var cyclesCount = 1;
                    while (CycleCapacity > 0 && !double.IsInfinity(batchSize) && resultQuantity < batchSize)
                    {
                        resultQuantity += CycleCapacity;
                        cyclesCount++;
                    }
                    // This switch tests the RunRate property, whereas the non-cycle switch below
                    // tests the runRate argument.
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:
                        case RateType.PiecesPerMinute:
                        case RateType.PiecesPerSecond:
                            return (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldModifier * Costing.RunFixedOverHead * cyclesCount / batchSize);
                        default:
                            if (operation.UseInTimeCalculation)
                            {
                                // Each started cycle carries the full overhead: ResultQuantity 2,
                                // overhead 10, 3 cycles and batch 100 give 2 × 10 × 3 / 100 = 0.6.
                                double time = (operation.ResultQuantity * Costing.RunFixedOverHead) * cyclesCount / batchSize;
                                if (double.IsInfinity(time) || double.IsNaN(time)) return 0;
                                return time;
                            }
                            else
                            {
                                double time = (RunTimeInHours * yieldModifier * Costing.RunFixedOverHead) * cyclesCount / batchSize;
                                if (double.IsInfinity(time) || double.IsNaN(time)) return 0;
                                return time;
                            }
                    }
                }


                switch (runRate)
                {
                    case RateType.PiecesPerHour:
                    case RateType.PiecesPerMinute:
                    case RateType.PiecesPerSecond:
                        // Pieces-based rates are spread over the enlarged batch and scaled by
                        // resources when isDynamic is set.
                        return (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldModifier * Costing.RunFixedOverHead / batchSize);
                    default:
                        if (operation.UseInTimeCalculation)
                        {
                            // As in GetAtlFixedOverHeadCosts, the non-cycle time-based cost is
                            // not divided by batchSize or scaled by NoOfResources.
                            double time = operation.ResultQuantity * Costing.RunFixedOverHead;
                            if (double.IsInfinity(time) || double.IsNaN(time)) return 0; else return time;
                        }
                        else
                        {
                            double time = RunTimeInHours * yieldModifier * Costing.RunFixedOverHead;
                            if (double.IsInfinity(time) || double.IsNaN(time)) return 0; else return time;
                        }
                }
            }
            finally
            {
                // Runs after every return path, including the early zero returns, so the temporary
                // RunTime change never outlives the call.
                RunTime = oldRunTime;
            }
        }
    }
}
