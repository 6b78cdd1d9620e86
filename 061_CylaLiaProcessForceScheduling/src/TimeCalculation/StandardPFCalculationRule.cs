/*
 * Turns a task's settings into four efforts as TimeSpans: stock, setup, queue and run. Both
 * Calculate overloads go through Calculation. One reads an entity's Data and copies the result
 * back onto that same entity. The other returns the times for a settings object directly. Stock,
 * setup and queue convert their time by a fixed-unit factor only, while the run effort also
 * depends on quantity and resource count, and on cycle capacity when cycles are enabled. A zero
 * quantity short-circuits everything to zero efforts.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.TimeCalculation
{
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.ProcessForce.Scheduling.Settings;
    using CylaLia.ProcessForce.Scheduling.Task;

    [Log(AttributeExclude = true)]
    internal class StandardPFCalculationRule : ITimeCalculationRule
    {
        [Log("extreeme")]
        public void Calculate(ref ITaskEntity entity, ISchuedulingSettings generalSettings)
        {
            // The entity is passed by ref, but only its contents change through CopyTo; the
            // reference itself is not reassigned here.
            Calculation(entity.Data).CopyTo(entity);
        }

        [Log("extreeme")]
        public ITimesBase Calculate(ITaskSettings taskSetting, ISchuedulingSettings generalSettings)
        {
            return Calculation(taskSetting);
        }

        ITimesBase Calculation(ITaskSettings settings)
        {
            
            // A new BaseTimes is built on each call, so nothing carries over between calculations.
            BaseTimes result = new BaseTimes();
            // This returns before any rate or capacity check, so a zero-quantity task never throws
            // CycleZeroCapacityException, even when its cycle capacity is zero.
            if (settings.Quantity == 0)
            {
                result.StockEffort = TimeSpan.Zero;
                result.SetupEffort = TimeSpan.Zero;
                result.QueueEffort = TimeSpan.Zero;
                result.RunEffort = TimeSpan.Zero;
                return result;
            }

            // Only the three fixed rates scale the value. Every per-piece rate and any unlisted
            // value fall to the default, which reads StockTime as plain seconds and ignores
            // quantity. For example, StockTime 2 gives 7200 s with FixedHours but 2 s with
            // MinutesPerPiece.
            switch (settings.StockRate)
            {
                case RateType.FixedSeconds:
                    result.StockEffort = TimeSpan.FromSeconds(settings.StockTime);
                    break;
                case RateType.FixedMinutes:
                    result.StockEffort = TimeSpan.FromSeconds(settings.StockTime * 60);
                    break;
                case RateType.FixedHours:
                    result.StockEffort = TimeSpan.FromSeconds(settings.StockTime * 3600);
                    break;
                case RateType.PiecesPerSecond:
                case RateType.PiecesPerMinute:
                case RateType.PiecesPerHour:
                case RateType.SecondsPerPiece: 
                case RateType.MinutesPerPiece:
                case RateType.HoursPerPiece:
                default:
                    result.StockEffort = TimeSpan.FromSeconds(settings.StockTime);
                    break;
            }

            // This is the same conversion as the stock effort, applied to SetupTime and SetupRate.
            switch (settings.SetupRate)
            {
                case RateType.FixedSeconds:
                    result.SetupEffort = TimeSpan.FromSeconds(settings.SetupTime);
                    break;
                case RateType.FixedMinutes:
                    result.SetupEffort = TimeSpan.FromSeconds(settings.SetupTime * 60);
                    break;
                case RateType.FixedHours:
                    result.SetupEffort = TimeSpan.FromSeconds(settings.SetupTime * 3600);
                    break;
                case RateType.PiecesPerSecond:
                case RateType.PiecesPerMinute:
                case RateType.PiecesPerHour:
                case RateType.SecondsPerPiece:
                case RateType.MinutesPerPiece:
                case RateType.HoursPerPiece:
                default:
                    result.SetupEffort = TimeSpan.FromSeconds(settings.SetupTime);
                    break;
            }

            // This is the same conversion again, applied to QueueTime and QueueRate.
            switch (settings.QueueRate)
            {
                case RateType.FixedSeconds:
                    result.QueueEffort = TimeSpan.FromSeconds(settings.QueueTime);
                    break;
                case RateType.FixedMinutes:
                    result.QueueEffort = TimeSpan.FromSeconds(settings.QueueTime * 60);
                    break;
                case RateType.FixedHours:
                    result.QueueEffort = TimeSpan.FromSeconds(settings.QueueTime * 3600);
                    break;
                case RateType.PiecesPerSecond:
                case RateType.PiecesPerMinute:
                case RateType.PiecesPerHour:
                case RateType.SecondsPerPiece:
                case RateType.MinutesPerPiece:
                case RateType.HoursPerPiece:
                default:
                    result.QueueEffort = TimeSpan.FromSeconds(settings.QueueTime);
                    break;
            }

            // With cycles, run time is charged per cycle rather than per piece.
            if (settings.HasCycles)
            {
                // The check runs before the division below, so a zero capacity surfaces as this
                // exception.
                if (settings.CycleCapacity == 0)
                    throw new CycleZeroCapacityException();
                // Pieces are split across resources and then into cycles, and Math.Ceiling counts
                // a partly filled cycle as a full one. For example, Quantity 12 with 2 resources
                // and capacity 3 gives 2 cycles.
                var nrOfCycles = Math.Ceiling(settings.Quantity / settings.NrOfResources / settings.CycleCapacity);
                switch (settings.RunRate)
                {
                    case RateType.FixedSeconds:
                        result.RunEffort = TimeSpan.FromSeconds(nrOfCycles * settings.RunTime);
                        break;
                    case RateType.FixedMinutes:
                        // For example, 2 cycles with RunTime 5 give 2 * 5 * 60 = 600 s.
                        result.RunEffort = TimeSpan.FromSeconds(nrOfCycles * settings.RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        result.RunEffort = TimeSpan.FromSeconds(nrOfCycles * settings.RunTime * 3600);
                        break;
                    case RateType.PiecesPerSecond:
                    case RateType.PiecesPerMinute:
                    case RateType.PiecesPerHour:
                    case RateType.SecondsPerPiece:
                    case RateType.MinutesPerPiece:
                    case RateType.HoursPerPiece:
                    // Cyclic runs accept only the fixed rates. Every per-piece rate, and any other
                    // value, throws the same exception used for zero capacity.
                    default:
                        throw new CycleZeroCapacityException();
                }
            }
            else
            {
                // Without cycles, fixed rates ignore quantity, while per-piece rates scale with
                // quantity divided by resources. A RunRate not listed here leaves RunEffort as the
                // new BaseTimes set it.
                switch (settings.RunRate)
                {
                    case RateType.FixedSeconds:
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime);
                        break;
                    case RateType.FixedMinutes:
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime * 60);
                        break;
                    case RateType.FixedHours:
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime * 3600);
                        break;
                    case RateType.SecondsPerPiece:
                        // For example, RunTime 4 s per piece with Quantity 10 and 2 resources
                        // gives 4 * 10 / 2 = 20 s.
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime * settings.Quantity / settings.NrOfResources);
                        break;
                    case RateType.MinutesPerPiece:
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime * settings.Quantity * 60 / settings.NrOfResources);
                        break;
                    case RateType.HoursPerPiece:
                        result.RunEffort = TimeSpan.FromSeconds(settings.RunTime * settings.Quantity * 3600 / settings.NrOfResources);
                        break;
                    case RateType.PiecesPerSecond:
                        // A zero rate gives a zero run effort instead of dividing by zero.
                        if (settings.RunTime == 0)
                            result.RunEffort = TimeSpan.Zero;
                        else
                            result.RunEffort = TimeSpan.FromSeconds(settings.Quantity / settings.NrOfResources / settings.RunTime);
                        break;
                    case RateType.PiecesPerMinute:
                        // For example, 120 pieces on 2 resources at 30 pieces per minute take 120
                        // / 2 / 30 = 2 minutes, times 60 = 120 s.
                        if (settings.RunTime == 0)
                            result.RunEffort = TimeSpan.Zero;
                        else
                            result.RunEffort = TimeSpan.FromSeconds(settings.Quantity / settings.NrOfResources / settings.RunTime * 60);
                        break;
                    // This works like the per-minute case, using 3600 seconds per hour.
                    case RateType.PiecesPerHour:
                        if (settings.RunTime == 0)
                            result.RunEffort = TimeSpan.Zero;
                        else
                            result.RunEffort = TimeSpan.FromSeconds(settings.Quantity / settings.NrOfResources / settings.RunTime * 3600);
                        break;
                }
            }

            return result;
        }
    }
}
