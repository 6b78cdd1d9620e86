/*
 * Turns the stored rates and times of one routing operation resource into stock, setup, queue and
 * run durations for a given quantity. CalculateResurceEffort does all the work. The run-time and
 * setup-time methods each return one part of its result. The receipted-quantity method writes all
 * four parts to the resource's total fields and adds them up. Each duration is first converted to
 * seconds according to its rate type, then rounded to whole minutes.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling.Helpers;
using CylaLia.Core.Translations;


namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        /// <summary>
        /// Builds a ResourceEffort for the given quantity from this resource's U_ rate and time
        /// fields; it throws for a cycled resource with zero cycle capacity or a non-fixed run
        /// rate.
        /// </summary>
        public ResourceEffort CalculateResurceEffort(double Quantity)
        {
            ResourceEffort result = new ResourceEffort();

            // A zero quantity returns all-zero times at once, so the cycle checks below never run
            // and cannot throw for it.
            if (Quantity == 0.0)
            {
                result.StockTime = TimeSpan.Zero;
                result.SetupTime = TimeSpan.Zero;
                result.QueueTime = TimeSpan.Zero;
                result.RunTime = TimeSpan.Zero;
                return result;
            }
            // Stock, setup and queue times do not depend on quantity; any rate other than the
            // three fixed types falls to the default and is read as seconds.
            switch (this.U_StockRate)
            {
                case RateType.FixedSeconds:
                    result.StockTime = TimeSpan.FromSeconds(this.U_StockTime);
                    break;
                case RateType.FixedMinutes:
                    result.StockTime = TimeSpan.FromSeconds(this.U_StockTime * 60);
                    break;
                case RateType.FixedHours:
                    result.StockTime = TimeSpan.FromSeconds(this.U_StockTime * 3600);
                    break;
                default:
                    result.StockTime = TimeSpan.FromSeconds(this.U_StockTime);
                    break;
            }
            switch (this.U_SetupRate)
            {
                case RateType.FixedSeconds:
                    result.SetupTime = TimeSpan.FromSeconds(this.U_SetupTime);
                    break;
                case RateType.FixedMinutes:
                    result.SetupTime = TimeSpan.FromSeconds(this.U_SetupTime * 60);
                    break;
                case RateType.FixedHours:
                    result.SetupTime = TimeSpan.FromSeconds(this.U_SetupTime * 3600);
                    break;
                default:
                    result.SetupTime = TimeSpan.FromSeconds(this.U_SetupTime);
                    break;
            }
            switch (this.U_QueueRate)
            {
                case RateType.FixedSeconds:
                    result.QueueTime = TimeSpan.FromSeconds(this.U_QueueTime);
                    break;
                case RateType.FixedMinutes:
                    result.QueueTime = TimeSpan.FromSeconds(this.U_QueueTime * 60);
                    break;
                case RateType.FixedHours:
                    result.QueueTime = TimeSpan.FromSeconds(this.U_QueueTime * 3600);
                    break;
                default:
                    result.QueueTime = TimeSpan.FromSeconds(this.U_QueueTime);
                    break;
            }
            if (this.U_HasCycles == YesNoType.Yes)
            {
                // Checked before the division below, so a zero capacity is reported with the
                // operation and resource codes instead of producing an infinite cycle count.
                if (U_CycleCap == 0)
                {
                    throw new CycleCapacityIsZeroException(Translation.GetTranslatedMessage("CT_PF_CycleCapacityIsZeroException", this.U_OprCode, this.U_RscCode));
                }
                // Partial cycles count as whole ones: 25 pieces on 2 resources with capacity 5
                // gives 25/2/5 = 2.5, so 3 cycles; at 4 fixed minutes each that is 720 seconds.
                double nrOfCycles = Math.Ceiling(Quantity / this.U_NrOfResources / this.U_CycleCap);
                switch (this.U_RunRate)
                {
                    case RateType.FixedSeconds:
                        result.RunTime = TimeSpan.FromSeconds(nrOfCycles * this.U_RunTime);
                        break;
                    case RateType.FixedMinutes:
                        result.RunTime = TimeSpan.FromSeconds(nrOfCycles * this.U_RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        result.RunTime = TimeSpan.FromSeconds(nrOfCycles * this.U_RunTime * 3600);
                        break;
                    // With cycles only fixed per-cycle run rates are accepted; per-piece and
                    // pieces-per-time rates end here with an exception.
                    default:
                        throw new Capacity_Run_Time_Exception(Translation.GetTranslatedMessage("CT_PF_Capacity_Run_Time_Exception", this.U_OprCode, this.U_RscCode));
                }
            }
            else
            {
                switch (this.U_RunRate)
                {
                    case RateType.FixedSeconds:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime);
                        break;
                    case RateType.FixedMinutes:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime * 3600);
                        break;
                    // Per-piece rates scale with the quantity split evenly over the resources: 100
                    // pieces, 2 resources and 30 seconds each give 1500 seconds.
                    case RateType.SecondsPerPiece:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime * Quantity / U_NrOfResources);
                        break;
                    case RateType.MinutesPerPiece:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime * Quantity * 60 / U_NrOfResources);
                        break;
                    case RateType.HoursPerPiece:
                        result.RunTime = TimeSpan.FromSeconds(this.U_RunTime * Quantity * 3600 / U_NrOfResources);
                        break;
                    case RateType.PiecesPerSecond:
                        // A zero rate gives zero run time instead of dividing by zero.
                        if (this.U_RunTime == 0)
                            result.RunTime = TimeSpan.Zero;
                        else
                            result.RunTime = TimeSpan.FromSeconds(Quantity / U_NrOfResources / this.U_RunTime);
                        break;
                    case RateType.PiecesPerMinute:
                        // The quantity per resource divided by the rate gives minutes, then 60
                        // converts them to seconds: 120 pieces on 1 resource at 4 per minute give
                        // 30 minutes, or 1800 seconds.
                        if (U_RunTime == 0)
                            result.RunTime = TimeSpan.Zero;
                        else
                            result.RunTime = TimeSpan.FromSeconds(Quantity / U_NrOfResources / this.U_RunTime * 60);
                        break;
                    case RateType.PiecesPerHour:
                        if (U_RunTime == 0)
                            result.RunTime = TimeSpan.Zero;
                        else
                            result.RunTime = TimeSpan.FromSeconds(Quantity / U_NrOfResources / this.U_RunTime * 3600);
                        break;

                }
            }
            // Every part is rounded to whole minutes, with halves rounded up: 90 seconds (1.5
            // minutes) becomes 2 minutes, 89 seconds becomes 1 minute, and 29 seconds becomes
            // zero.
            result.StockTime = TimeSpan.FromMinutes(Math.Round(result.StockTime.TotalMinutes, MidpointRounding.AwayFromZero));
            result.SetupTime = TimeSpan.FromMinutes(Math.Round(result.SetupTime.TotalMinutes, MidpointRounding.AwayFromZero));
            result.QueueTime = TimeSpan.FromMinutes(Math.Round(result.QueueTime.TotalMinutes, MidpointRounding.AwayFromZero));
            result.RunTime = TimeSpan.FromMinutes(Math.Round(result.RunTime.TotalMinutes, MidpointRounding.AwayFromZero));
            return result;
        }
        /// <summary>
        /// Computes the full effort on every call and keeps only the run part.
        /// </summary>
        public TimeSpan CalculateResourceRunTime(double IssuedQuantity)
        {
            return CalculateResurceEffort(IssuedQuantity).RunTime;
        }
        public TimeSpan CalculateResourceSetupTime(double IssuedQuantity)
        {
            return CalculateResurceEffort(IssuedQuantity).SetupTime;
        }
        public void CalculateResourceTimeSpansBasedOnReceiptedQuantity()
        {
            // Run and setup times here come from the receipted quantity, not an issued one.
            double receiptedQuantity = ReceiptedQuantity;
            var resourceEffort = CalculateResurceEffort(receiptedQuantity);
            U_QueueTotal = resourceEffort.QueueTime;
            U_SetupTotal = resourceEffort.SetupTime;
            U_RunTotal = resourceEffort.RunTime;
            U_StockTotal = resourceEffort.StockTime;
            // Non-fixed run times were divided by the resource count, so the total multiplies them
            // back to get the summed time of all resources: a 25-minute run on 2 resources adds 50
            // minutes. Cycled resources always have fixed rates and are added unchanged.
            if (U_RunRate == RateType.FixedHours || U_RunRate == RateType.FixedMinutes || U_RunRate == RateType.FixedSeconds)
                U_TotalSeconds = U_QueueTotal + U_SetupTotal + U_RunTotal + U_StockTotal;
            else
                U_TotalSeconds = U_QueueTotal + U_SetupTotal + TimeSpan.FromSeconds(U_RunTotal.TotalSeconds * this.U_NrOfResources) + U_StockTotal;
        }
    }
}
