
/*
 * Computes a resource's overhead cost per unit of a batch for one operation: fixed setup, fixed
 * stock, variable queue and variable run. Each method returns 0 when the batch size is not
 * positive or Costing is null. Unless the operation ignores yield, each method scales the batch
 * size up by 100/yield. Each method picks a formula from the rate type and the operation's
 * time-calculation flag, and dynamic costing scales some formulas by NoOfResources. An infinite or
 * NaN result becomes 0.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class Resource
    {
        /// <summary>
        /// Spreads SetupFixedOverHead over the yield-scaled batch. Example: batchSize 100, yield
        /// 80, SetupTimeInHours 2, overhead 50 on the hours path gives 2 * 1.25 * 50 / 125 = 1.0.
        /// </summary>
        public double GetFixedSetupCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;

            if (Costing == null)
                return 0;

            if (!operation.IgnoreYield)
            {
                // With yield 80, a batch of 100 becomes 125. A zero yield makes it infinite, which
                // with finite inputs drives the result to 0 or NaN, and so to 0.
                batchSize = batchSize * 100 / yield;
            }
            // Scales the setup hours by the same 100/yield factor, or leaves them as they are when
            // yield is ignored.
            var withoutDividedOperationYield = !operation.IgnoreYield ? 100 / yield : 1;
            double setupFixedCosts = 0;
            // The ResultQuantity formula applies only when the operation uses time calculation and
            // the setup rate is neither fixed hours, fixed minutes nor the enum's default value.
            // Otherwise the setup hours are used.
            if (operation.UseInTimeCalculation && SetupRate != RateType.FixedHours && SetupRate != RateType.FixedMinutes && SetupRate != default(RateType))
                setupFixedCosts = (isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.SetupFixedOverHead / batchSize);
            else
                setupFixedCosts = (isDynamic ? NoOfResources : 1) * (SetupTimeInHours * withoutDividedOperationYield * Costing.SetupFixedOverHead / batchSize);

            // Filters out results from zero or infinite divisors so that they don't reach the
            // caller.
            if (!(double.IsInfinity(setupFixedCosts) || double.IsNaN(setupFixedCosts)))
                return setupFixedCosts;
            return 0;
        }

        /// <summary>
        /// Same steps as the setup cost, but driven by StockRate, StockTimeInHours and
        /// StockFixedOverHead.
        /// </summary>
        public double GetFixedStockCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;

            if (Costing == null)
                return 0;
            if (!operation.IgnoreYield)
            {
                batchSize = batchSize * 100 / yield;
            }
            var withoutDividedOperationYield = !operation.IgnoreYield ? 100 / yield : 1;
            double setupFixedCosts = 0;
            if (operation.UseInTimeCalculation && StockRate != RateType.FixedHours && StockRate != RateType.FixedMinutes && StockRate != default(RateType))
                setupFixedCosts = (isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.StockFixedOverHead / batchSize);
            else
                setupFixedCosts = (isDynamic ? NoOfResources : 1) * (StockTimeInHours * withoutDividedOperationYield * Costing.StockFixedOverHead / batchSize);

            if (!(double.IsInfinity(setupFixedCosts) || double.IsNaN(setupFixedCosts)))
                return setupFixedCosts;
            return 0;
        }

        /// <summary>
        /// Same steps as the setup cost, but driven by QueueRate, QueueTimeInHours and
        /// QueueVariableOverHead.
        /// </summary>
        public double GetVariableQueueCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;

            if (Costing == null) return 0;
            if (!operation.IgnoreYield)
            {
                batchSize = batchSize * 100 / yield;
            }
            var withoutDividedOperationYield = !operation.IgnoreYield ? 100 / yield : 1;
            double variableQueueCosts = 0;
            if (operation.UseInTimeCalculation && QueueRate != RateType.FixedHours && QueueRate != RateType.FixedMinutes && QueueRate != default(RateType))
                variableQueueCosts = (isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.QueueVariableOverHead / batchSize);
            else
                variableQueueCosts = (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * withoutDividedOperationYield * Costing.QueueVariableOverHead / batchSize);

            if (!(double.IsInfinity(variableQueueCosts) || double.IsNaN(variableQueueCosts)))
                return variableQueueCosts;
            return 0;
        }

        /// <summary>
        /// Run cost takes an explicit runRate and a parentQty. It can also account for cycle-based
        /// resources.
        /// </summary>
        public double GetVariableRunCosts(double batchSize, RateType runRate, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            var tempRunTime = RunTime;
            // For piece-based rates, RunTime is changed on the instance to a per-parent-quantity
            // value for the duration of the call. The finally block puts the saved value back on
            // every exit path, including each early return.
            if (runRate == RateType.PiecesPerHour ||
                runRate == RateType.PiecesPerMinute ||
                runRate == RateType.PiecesPerSecond)
            {
                RunTime = tempRunTime / parentQty;
            }

            try
            {
                if (batchSize <= 0)
                    return 0;

                if (Costing == null) return 0;

                if (!operation.IgnoreYield)
                {
                    batchSize = batchSize * 100 / yield; //w badaniu dodane, aby uwzględnić wyd operacji
                }
                var withoutDividedOperationYield = !operation.IgnoreYield ? 100 / yield : 1;


                // Counts the cycles needed to cover the batch, which is the batch size divided by
                // CycleCapacity, rounded up, with a minimum of 1. Example: capacity 40, batch 125
                // gives totals 40, 80, 120, 160, so 4 cycles.
                if (HasCycles)
                {
                    var total = CycleCapacity;
                    var noOfCycles = 1;
                    // If CycleCapacity is zero or negative, or batchSize is infinite, the loop
                    // is skipped and the count stays at 1.
                    while (total < batchSize && CycleCapacity > 0 && !double.IsInfinity(batchSize))
                    {
                        total += CycleCapacity;
                        noOfCycles++;
                    }
                    // Fixed-time and default rates charge run hours per cycle, spread over the
                    // batch and multiplied by the resource count when dynamic.
                    switch (runRate)
                    {
                        case default(RateType):
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                            var fixedCycleCost = (isDynamic ? NoOfResources : 1) *
                                   (RunTimeInHours * withoutDividedOperationYield *
                                    Costing.RunVariableOverHead * noOfCycles / batchSize);
                            if (!(double.IsInfinity(fixedCycleCost) || double.IsNaN(fixedCycleCost)))
                                return fixedCycleCost;
                            return 0;
                        // Piece-based rates on cycle resources skip the NoOfResources multiplier
                        // in both formulas.
                        default:
                            if (operation.UseInTimeCalculation)
                            {
                                // Charges ResultQuantity times the overhead per cycle, spread over
                                // the batch.
                                var unitcost = (operation.ResultQuantity *
                                                Costing.RunVariableOverHead * noOfCycles / batchSize);
                                if (!(double.IsInfinity(unitcost) || double.IsNaN(unitcost)))
                                    return unitcost;
                                return 0;
                            }

                            var notFixedCost =
                                RunTimeInHours * withoutDividedOperationYield *
                                Costing.RunVariableOverHead * noOfCycles / batchSize;
                            if (!(double.IsInfinity(notFixedCost) || double.IsNaN(notFixedCost)))
                                return notFixedCost;
                            return 0;
                    }
                }

                // Reached only for resources without cycles. The formulas match the cycle case
                // with noOfCycles left out.
                switch (runRate)
                {
                    case default(RateType):
                    case RateType.FixedHours:
                    case RateType.FixedMinutes:
                        var fixedCost = (isDynamic ? NoOfResources : 1) * (RunTimeInHours * withoutDividedOperationYield * Costing.RunVariableOverHead / batchSize);
                        if (!(double.IsInfinity(fixedCost) || double.IsNaN(fixedCost)))
                            return fixedCost;
                        return 0;
                    // Unlike the fixed case, these piece-based results are not divided by
                    // batchSize and are not scaled by NoOfResources.
                    default:
                        if (operation.UseInTimeCalculation)
                        {
                            var unitcost = (operation.ResultQuantity * Costing.RunVariableOverHead);
                            if (!(double.IsInfinity(unitcost) || double.IsNaN(unitcost)))
                                return unitcost;
                            return 0;
                        }

                        var notFixedCost = RunTimeInHours * withoutDividedOperationYield * Costing.RunVariableOverHead;
                        if (!(double.IsInfinity(notFixedCost) || double.IsNaN(notFixedCost)))
                            return notFixedCost;
                        return 0;
                }
            }
            finally
            {
                // Restores the RunTime saved before any piece-rate adjustment, so later calls see
                // the original value.
                RunTime = tempRunTime;
            }
        }
    }
}
