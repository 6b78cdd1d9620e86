/*
 * Computes a resource's per-unit cost contributions within an operation: variable setup and stock
 * overheads, and the full hourly cost and fixed overhead across queue, run, setup and stock times.
 * Each method scales the batch by 100 / yield unless the operation ignores yield, and divides
 * time-based costs by that scaled batch. Each multiplies by NoOfResources when isDynamic is true,
 * and returns 0 instead of an infinite or NaN total. The two Atl methods share one pattern: for
 * piece run rates they divide the instance's RunTime by parentQty and restore it in a finally
 * block, so RunTime is changed on the object only during the call.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class Resource
    {
        /// <summary>
        /// Variable setup overhead per unit of batch. A non-positive batch or a missing Costing
        /// returns 0 before anything else is read. Example with yield in use: batch 100, yield 80,
        /// setup 2 hours and overhead 50 give batch 125, factor 1.25, and 2 * 1.25 * 50 / 125 = 1.
        /// </summary>
        public double GetVariableSetupCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;
            if (Costing == null)
                return 0;
            // Yield is a percentage. A yield of 0 makes batchSize and the factor infinite, so the
            // result is either 0 or NaN, and the method ends up returning 0 either way.
            if (!operation.IgnoreYield)
                batchSize = batchSize * 100 / yield;

            double yieldFactor = operation.IgnoreYield ? 1 : 100 / yield;
            double res = 0;

            // With time calculation on and a piece-based setup rate, the operation's result
            // quantity stands in for setup time; fixed rates use SetupTimeInHours.
            if (operation.UseInTimeCalculation && this.SetupRate != RateType.FixedHours && this.SetupRate != RateType.FixedMinutes && this.SetupRate != RateType.FixedSeconds)
                res = ((isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.SetupVariableOverHead / batchSize));
            else
                res = ((isDynamic ? NoOfResources : 1) * (SetupTimeInHours * yieldFactor * Costing.SetupVariableOverHead / batchSize));

            // Callers receive 0 rather than infinity or NaN, for example when a zero setup time
            // meets an infinite yield factor.
            return double.IsInfinity(res) || double.IsNaN(res) ? 0 : res;
        }
        /// <summary>
        /// Same calculation as GetVariableSetupCosts, but keyed on StockRate, StockTimeInHours and
        /// Costing.StockVariableOverHead, with the same early returns and zero fallback.
        /// </summary>
        public double GetVariableStockCosts(double batchSize, Operation operation, double yield, bool isDynamic)
        {
            if (batchSize <= 0)
                return 0;
            if (Costing == null)
                return 0;
            if (!operation.IgnoreYield)
                batchSize = batchSize * 100 / yield;

            double yieldFactor = operation.IgnoreYield ? 1 : 100 / yield;
            double res = 0;
            // Any StockRate other than the three fixed kinds takes the ResultQuantity branch,
            // which applies the scaled batch but not yieldFactor.
            if (operation.UseInTimeCalculation && this.StockRate != RateType.FixedHours && this.StockRate != RateType.FixedMinutes && this.StockRate != RateType.FixedSeconds)
                res = ((isDynamic ? NoOfResources : 1) * (operation.ResultQuantity * Costing.StockVariableOverHead / batchSize));
            else
                res = ((isDynamic ? NoOfResources : 1) * (StockTimeInHours * yieldFactor * Costing.StockVariableOverHead / batchSize));

            return double.IsInfinity(res) || double.IsNaN(res) ? 0 : res;
        }
        /// <summary>
        /// Full hourly cost per unit, with each of queue, run, setup and stock time priced at the
        /// matching Costing hourly rate. parentQty only matters for piece run rates, where it
        /// scales the run time for this call. A parentQty of 0 leaves RunTime infinite or NaN until
        /// the finally block restores it.
        /// </summary>
        public double GetAtlResourceCosts(double batchSize, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            var runTimeCache = RunTime;
            if (RunRate == RateType.PiecesPerHour || RunRate == RateType.PiecesPerMinute || RunRate == RateType.PiecesPerSecond)
            {
                // The run-cost terms below see this divided value. The original is put back in
                // finally, including when a null Costing throws.
                RunTime = runTimeCache / parentQty;
            }
            try
            {
                // Unlike the variable overhead methods, this one does not check batchSize or
                // Costing, so a null Costing throws; a zero batch or yield gives a non-finite
                // total, which is returned as 0.
                if (!operation.IgnoreYield)
                    batchSize = batchSize * 100 / yield;

                double yieldFactor = operation.IgnoreYield ? 1 : 100 / yield;

                if (this.HasCycles)
                {
                    // cache holds the capacity covered so far, starting at one cycle.
                    double cache = CycleCapacity;
                    int cycles = 1;
                    // Counts how many cycles of CycleCapacity are needed to cover batchSize, with
                    // a minimum of one. Example: capacity 40, batch 100 gives 40, 80, 120, so
                    // three cycles. A non-positive CycleCapacity or an infinite batch leaves one
                    // cycle.
                    for (; CycleCapacity > 0 && cache < batchSize && !double.IsInfinity(batchSize); cache += CycleCapacity, cycles++)
                    {
                    }
                    double baseCost = 0;
                    // Queue, setup and stock terms ignore cycles, and only the run term is
                    // multiplied by the cycle count.
                    baseCost += (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * yieldFactor * Costing.QueueHourlyRate / batchSize);
                    // A RunRate outside the six listed cases adds no run cost at all.
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:
                        case RateType.PiecesPerMinute:
                        case RateType.PiecesPerSecond:
                            baseCost += (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldFactor * Costing.RunHourlyRate * cycles / batchSize);
                            break;
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            if (operation.UseInTimeCalculation)
                            {
                                // Fixed hour, minute and second run rates are not multiplied by
                                // NoOfResources, only piece rates are; the cost is spread over the
                                // batch per cycle.
                                double result = operation.ResultQuantity * Costing.RunHourlyRate * cycles / batchSize;
                                // This term is checked on its own, so a non-finite fixed run cost
                                // is dropped while the other terms still count; those terms can
                                // still make the total non-finite.
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            else
                            {
                                // Without time calculation, the fixed run time is used with
                                // yieldFactor and cycles, again without NoOfResources.
                                double result = RunTimeInHours * yieldFactor * Costing.RunHourlyRate * cycles / batchSize;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            break;
                    }

                    baseCost += (isDynamic ? NoOfResources : 1) * (SetupTimeInHours * yieldFactor * Costing.SetupHourlyRate / batchSize);
                    baseCost += (isDynamic ? NoOfResources : 1) * (StockTimeInHours * yieldFactor * Costing.StockHourlyRate / batchSize);
                    return double.IsInfinity(baseCost) || double.IsNaN(baseCost) ? 0 : baseCost;
                }
                else
                {

                    // Without cycles, piece run rates use the same formula minus the cycle
                    // multiplier.
                    double baseCost = 0;
                    baseCost += (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * yieldFactor * Costing.QueueHourlyRate / batchSize);
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:
                        case RateType.PiecesPerMinute:
                        case RateType.PiecesPerSecond:
                            baseCost += (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldFactor * Costing.RunHourlyRate / batchSize);
                            break;
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            // Here the fixed run cost is added per batch as is: it is neither
                            // divided by batchSize nor multiplied by NoOfResources. Example:
                            // result quantity 3 and rate 20 add 60 whatever the batch size.
                            if (operation.UseInTimeCalculation)
                            {
                                double result = operation.ResultQuantity * Costing.RunHourlyRate;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            else
                            {
                                double result = RunTimeInHours * yieldFactor * Costing.RunHourlyRate;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            break;
                    }
                    baseCost += (isDynamic ? NoOfResources : 1) * (SetupTimeInHours * yieldFactor * Costing.SetupHourlyRate / batchSize);
                    baseCost += (isDynamic ? NoOfResources : 1) * (StockTimeInHours * yieldFactor * Costing.StockHourlyRate / batchSize);
                    return double.IsInfinity(baseCost) || double.IsNaN(baseCost) ? 0 : baseCost;
                }


            }
            finally
            {
                // Restores the value saved before any parentQty division, on both normal return
                // and exception.
                RunTime = runTimeCache;
            }
        }


        /// <summary>
        /// Mirrors GetAtlResourceCosts with each hourly rate replaced by its fixed overhead
        /// counterpart: QueueFixedOverHead, RunFixedOverHead, SetupFixedOverHead and
        /// StockFixedOverHead. The RunTime adjustment, cycle counting, yield scaling and zero
        /// fallback work the same way.
        /// </summary>
        public double GetAtlFixedOverHeadCosts(double batchSize, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            var runTimeCache = RunTime;
            if (RunRate == RateType.PiecesPerHour || RunRate == RateType.PiecesPerMinute || RunRate == RateType.PiecesPerSecond)
            {
                // Same temporary per-parent run time; for example, RunTime 10 with parentQty 4
                // reads as 2.5 during the call.
                RunTime = runTimeCache / parentQty;
            }
            try
            {
                if (!operation.IgnoreYield)
                    batchSize = batchSize * 100 / yield;

                double yieldFactor = operation.IgnoreYield ? 1 : 100 / yield;

                if (this.HasCycles)
                {
                    double cache = CycleCapacity;
                    int cycles = 1;
                    // Cycle count as above: capacity 40 and batch 100 give three cycles;
                    // a non-positive CycleCapacity or an infinite batch leaves one cycle.
                    for (; CycleCapacity > 0 && cache < batchSize && !double.IsInfinity(batchSize); cache += CycleCapacity, cycles++)
                    {
                    }
                    double baseCost = 0;
                    // As in the hourly version, only the run term below depends on cycles.
                    baseCost += (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * yieldFactor * Costing.QueueFixedOverHead / batchSize);
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:
                        case RateType.PiecesPerMinute:
                        case RateType.PiecesPerSecond:
                            baseCost += (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldFactor * Costing.RunFixedOverHead * cycles / batchSize);
                            break;
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            if (operation.UseInTimeCalculation)
                            {
                                // Spread over the scaled batch per cycle without NoOfResources, as
                                // in the hourly version.
                                double result = operation.ResultQuantity * Costing.RunFixedOverHead * cycles / batchSize;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            else
                            {
                                double result = RunTimeInHours * yieldFactor * Costing.RunFixedOverHead * cycles / batchSize;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            break;
                    }

                    baseCost += (isDynamic ? NoOfResources : 1) * (SetupTimeInHours * yieldFactor * Costing.SetupFixedOverHead / batchSize);
                    baseCost += (isDynamic ? NoOfResources : 1) * (StockTimeInHours * yieldFactor * Costing.StockFixedOverHead / batchSize);
                    return double.IsInfinity(baseCost) || double.IsNaN(baseCost) ? 0 : baseCost;
                }
                else
                {
                    double baseCost = 0;
                    baseCost += (isDynamic ? NoOfResources : 1) * (QueueTimeInHours * yieldFactor * Costing.QueueFixedOverHead / batchSize);
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:
                        case RateType.PiecesPerMinute:
                        case RateType.PiecesPerSecond:
                            baseCost += (isDynamic ? NoOfResources : 1) * (RunTimeInHours * yieldFactor * Costing.RunFixedOverHead / batchSize);
                            break;
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            if (operation.UseInTimeCalculation)
                            {
                                // As in the hourly version, this fixed term without cycles is
                                // added per batch and is not divided by batchSize.
                                double result = operation.ResultQuantity * Costing.RunFixedOverHead;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            else
                            {
                                double result = RunTimeInHours * yieldFactor * Costing.RunFixedOverHead;
                                if (!double.IsInfinity(result) && !double.IsNaN(result))
                                    baseCost += result;
                            }
                            break;
                    }
                    baseCost += (isDynamic ? NoOfResources : 1) * (SetupTimeInHours * yieldFactor * Costing.SetupFixedOverHead / batchSize);
                    baseCost += (isDynamic ? NoOfResources : 1) * (StockTimeInHours * yieldFactor * Costing.StockFixedOverHead / batchSize);
                    // A non-finite sum from the queue, piece run, setup or stock terms still
                    // collapses the whole result to 0.
                    return double.IsInfinity(baseCost) || double.IsNaN(baseCost) ? 0 : baseCost;
                }


            }
            finally
            {
                // Undoes the piece-rate division on whichever path leaves the try.
                RunTime = runTimeCache;
            }
        }
    }
}
