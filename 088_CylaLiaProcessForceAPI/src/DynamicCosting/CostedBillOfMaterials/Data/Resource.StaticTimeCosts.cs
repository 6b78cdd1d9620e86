/*
 * Computes a resource's variable overhead per unit of output and returns its static queue, run,
 * setup and stock hourly rates and its fixed queue overhead straight from its Costing data. The
 * variable-overhead method scales the batch by yield and optionally counts machine cycles. It then
 * adds queue, run, setup and stock terms, each a time multiplied by an overhead rate and mostly
 * divided by the batch. For pieces-per-time rates it changes the resource's RunTime during the
 * call and puts it back on exit.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class Resource
    {
        /// <summary>
        /// Returns per-unit variable overhead from queue, run, setup and stock time. When isDynamic
        /// is true each term is multiplied by NoOfResources, except the time-per-piece and
        /// pieces-per-time run term.
        /// </summary>
        public double GetAtlVariableOverHeadCosts(double batchSize, Operation operation, double yield, double parentQty, bool isDynamic)
        {
            // RunTime is saved so the finally block can restore it, including when an exception
            // escapes, so the per-parentQty division below only lasts for this call.
            var oldRunTime = RunTime;

            // If variable over head is per piece, transform it to per hour in order to calculate run hourly rate
            if (this.RunRate == RateType.PiecesPerHour || this.RunRate == RateType.PiecesPerMinute || this.RunRate == RateType.PiecesPerSecond)
                RunTime = oldRunTime / parentQty;

            try
            {
                // A batchSize of 100 at yield 80 becomes 100 * 100 / 80 = 125.
                if (!operation.IgnoreYield)
                {
                    // for batch size we use the original qty
                    batchSize = batchSize * 100 / yield;
                }

                // Times are inflated by the same factor as the batch, 1.25 at yield 80. A yield of
                // 0 makes this infinite, so the queue term becomes NaN and the method returns 0.
                var runTimeRatio = !operation.IgnoreYield ? 100 / yield : 1;

                // In the cycle branch the run terms are multiplied by the cycle count, while the
                // queue, setup and stock terms are not.
                if (this.HasCycles)
                {
                    double capacity = this.CycleCapacity;
                    int numberOfCycles = 1;
                    // This counts the cycles needed to cover batchSize. For capacity 40 and batch
                    // 125, capacity runs 40→80→120→160 and gives 4 cycles. A CycleCapacity of zero
                    // or less, or an infinite batchSize, leaves one cycle.
                    while (this.CycleCapacity > 0 && !double.IsInfinity(batchSize) && capacity < batchSize)
                    {
                        capacity = capacity + this.CycleCapacity;
                        numberOfCycles++;
                    }

                    double cost = 0;
                    double loop_cost;

                    // Queue time is spread over the whole yield-adjusted batch. This and the setup
                    // and stock terms follow the same time * ratio * rate / batch pattern.
                    cost += (isDynamic ? NoOfResources : 1) * (this.QueueTimeInHours * runTimeRatio * this.Costing.QueueVariableOverHead / batchSize);

                    switch (RunRate)
                    {
                        // Fixed run times are spread over the batch per cycle. Time-per-piece and
                        // pieces-per-time rates are handled by the second switch instead.
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            {
                                cost += (isDynamic ? NoOfResources : 1) * (this.RunTimeInHours * runTimeRatio * this.Costing.RunVariableOverHead * numberOfCycles / batchSize);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // here we have to calculate cost per piece for the real quantity == parent quantity
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:

                        case RateType.PiecesPerMinute:

                        case RateType.PiecesPerSecond:

                        case RateType.HoursPerPiece:

                        case RateType.MinutesPerPiece:

                        case RateType.SecondsPerPiece:
                            {
                                // With UseInTimeCalculation, the operation's ResultQuantity takes
                                // the place of run time and yield ratio as the multiplier. An
                                // infinite or NaN term is skipped here, so it cannot spoil the
                                // total on its own.
                                if (operation.UseInTimeCalculation)
                                {
                                    loop_cost = (operation.ResultQuantity) * this.Costing.RunVariableOverHead * numberOfCycles / batchSize;
                                    if (!double.IsInfinity(loop_cost) && !double.IsNaN(loop_cost))
                                        cost += loop_cost;
                                }
                                else
                                {
                                    loop_cost = this.RunTimeInHours * runTimeRatio * this.Costing.RunVariableOverHead * numberOfCycles / batchSize;
                                    if (!double.IsInfinity(loop_cost) && !double.IsNaN(loop_cost))
                                        cost += loop_cost;
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // Setup and stock times are spread over the batch once and are not scaled by
                    // the cycle count.
                    cost += (isDynamic ? NoOfResources : 1) * (this.SetupTimeInHours * runTimeRatio * this.Costing.SetupVariableOverHead / batchSize);
                    cost += (isDynamic ? NoOfResources : 1) * (this.StockTimeInHours * runTimeRatio * this.Costing.StockVariableOverHead / batchSize);

                    // Any infinite or NaN total gives 0 instead of propagating to callers. This
                    // includes a zero batchSize, where x / 0 is infinite for positive x and NaN
                    // for x of 0.
                    return double.IsInfinity(cost) || double.IsNaN(cost) ? 0 : cost;
                }
                else
                {
                    double cost = 0;
                    double loop_cost;

                    cost += (isDynamic ? NoOfResources : 1) * (this.QueueTimeInHours * runTimeRatio * this.Costing.QueueVariableOverHead / batchSize);

                    // Without cycles, the fixed run time is spread over the batch once, which
                    // matches the cycle branch with a single cycle.
                    switch (RunRate)
                    {
                        case RateType.FixedHours:
                        case RateType.FixedMinutes:
                        case RateType.FixedSeconds:
                            {
                                cost += (isDynamic ? NoOfResources : 1) * (this.RunTimeInHours * runTimeRatio * this.Costing.RunVariableOverHead / batchSize);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // here we have to calculate cost per piece for the real quantity == parent quantity
                    switch (RunRate)
                    {
                        case RateType.PiecesPerHour:

                        case RateType.PiecesPerMinute:

                        case RateType.PiecesPerSecond:

                        case RateType.HoursPerPiece:

                        case RateType.MinutesPerPiece:

                        case RateType.SecondsPerPiece:
                            {
                                // Unlike the cycle branch, these per-piece terms are not divided
                                // by batchSize. They are added as they stand to the batch-spread
                                // terms.
                                if (operation.UseInTimeCalculation)
                                {
                                    loop_cost = (operation.ResultQuantity) * this.Costing.RunVariableOverHead;
                                    if (!double.IsInfinity(loop_cost) && !double.IsNaN(loop_cost))
                                        cost += loop_cost;
                                }
                                else
                                {
                                    loop_cost = this.RunTimeInHours * runTimeRatio * this.Costing.RunVariableOverHead;
                                    if (!double.IsInfinity(loop_cost) && !double.IsNaN(loop_cost))
                                        cost += loop_cost;
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // The setup and stock terms are identical to those in the cycle branch.
                    cost += (isDynamic ? NoOfResources : 1) * (this.SetupTimeInHours * runTimeRatio * this.Costing.SetupVariableOverHead / batchSize);
                    cost += (isDynamic ? NoOfResources : 1) * (this.StockTimeInHours * runTimeRatio * this.Costing.StockVariableOverHead / batchSize);

                    return double.IsInfinity(cost) || double.IsNaN(cost) ? 0 : cost;
                }
            }
            finally
            {
                // This undoes the RunTime division made for pieces-per-time rates, so the resource
                // keeps its stored RunTime for later calls.
                RunTime = oldRunTime;
            }
        }

        /// <summary>
        /// The static getters read values straight from Costing, with no batch, yield, cycle or
        /// NoOfResources adjustment. This one and the next three return the queue, run, setup and
        /// stock hourly rates.
        /// </summary>
        public double GetStaticAtlQueueCosts()
        {
            return this.Costing.QueueHourlyRate;
        }

        public double GetStaticAtlRunCosts()
        {
            return this.Costing.RunHourlyRate;
        }

        public double GetStaticAtlSetupCosts()
        {
            return this.Costing.SetupHourlyRate;
        }

        public double GetStaticAtlStockCosts()
        {
            return this.Costing.StockHourlyRate;
        }

        /// <summary>
        /// Unlike the other static getters, this returns the queue fixed overhead rather than an
        /// hourly rate.
        /// </summary>
        public double GetStaticFixedQueueCosts()
        {
            return this.Costing.QueueFixedOverHead;
        }
    }
}
