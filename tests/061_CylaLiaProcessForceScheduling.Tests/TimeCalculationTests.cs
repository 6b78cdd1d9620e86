using System;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task.Impl;
using CylaLia.ProcessForce.Scheduling.TimeCalculation;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    public class TimeCalculationTests
    {
        /// <summary>
        /// Setup is a fixed 10 minutes, queue a fixed 1 hour and stock a fixed 30 seconds whatever
        /// the quantity, so the tests vary run time only.
        /// </summary>
        private static StandardResourceTask Task(double quantity, double runTime, RateType runRate, int resources = 1)
        {
            return new StandardResourceTask
            {
                Quantity = quantity, RunTime = runTime, RunRate = runRate, NrOfResources = resources,
                SetupTime = 10, SetupRate = RateType.FixedMinutes,
                QueueTime = 1, QueueRate = RateType.FixedHours,
                StockTime = 30, StockRate = RateType.FixedSeconds,
            };
        }

        [Fact]
        public void EffortsFollowRatesQuantityAndResources()
        {
            // 4 s per piece, 100 pieces shared by 2 resources: 200 s of run time.
            var times = TimeCalculationManager.Calculate(Task(100, 4, RateType.SecondsPerPiece, 2), new SchedulingSetup());

            Assert.Equal(TimeSpan.FromSeconds(200), times.RunEffort);
            Assert.Equal(TimeSpan.FromMinutes(10), times.SetupEffort);
            Assert.Equal(TimeSpan.FromHours(1), times.QueueEffort);
            Assert.Equal(TimeSpan.FromSeconds(30), times.StockEffort);
            // 300 pieces at 60 pieces per minute gives 5 minutes; a null setup is accepted.
            Assert.Equal(TimeSpan.FromMinutes(5), TimeCalculationManager.Calculate(Task(300, 60, RateType.PiecesPerMinute), null).RunEffort);
        }

        [Fact]
        public void CycleRunCountsWholeCycles()
        {
            var task = Task(100, 5, RateType.FixedMinutes, 2);
            task.HasCycles = true;
            task.CycleCapacity = 30;

            // 50 pieces per resource in cycles of 30: 2 cycles of 5 minutes.
            Assert.Equal(TimeSpan.FromMinutes(10), TimeCalculationManager.Calculate(task, null).RunEffort);
        }

        [Fact]
        public void ZeroQuantityGivesNoEffort()
        {
            // With zero quantity even the fixed setup gives zero, and HasCycles without a capacity
            // does not throw.
            var task = Task(0, 5, RateType.FixedMinutes);
            task.HasCycles = true;

            var times = TimeCalculationManager.Calculate(task, null);

            Assert.Equal(TimeSpan.Zero, times.RunEffort);
            Assert.Equal(TimeSpan.Zero, times.SetupEffort);
        }

        [Fact]
        public void CycleWithoutCapacityOrWithPerPieceRateIsRejected()
        {
            var noCapacity = Task(10, 5, RateType.FixedMinutes);
            noCapacity.HasCycles = true;
            var perPiece = Task(10, 5, RateType.SecondsPerPiece);
            perPiece.HasCycles = true;
            perPiece.CycleCapacity = 5;

            // A cycle needs a capacity above zero and a fixed rate. A per-piece rate throws the
            // same exception even when a capacity is set.
            Assert.Throws<CycleZeroCapacityException>(() => TimeCalculationManager.Calculate(noCapacity, null));
            Assert.Throws<CycleZeroCapacityException>(() => TimeCalculationManager.Calculate(perPiece, null));
        }
    }
}
