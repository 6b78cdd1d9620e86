using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Entities;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    /// <summary>
    /// Each test builds its own orders, because GetListOfMorsConsideringAdvancedRelations writes
    /// Level and Sucessors into the orders it is given.
    /// </summary>
    public class PathRetriverTests
    {
        [Fact]
        public void OperationsAreCalculatedAfterTheirPredecessorsForwardAndBeforeThemBackward()
        {
            // 10 -> 20 -> 30 and 10 -> 40: every operation comes after the ones it follows.
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            var op30 = Orders.Operation(mor, 30, op20);
            var op40 = Orders.Operation(mor, 40, op10);

            var forward = new PathRetriver().GetForwardCalculationPathExternal(mor, new SchedulingContainer());
            var backward = new PathRetriver().GetBackwardCalculationPathExternal(mor, new SchedulingContainer());

            // The forward order is pinned exactly, so the 20→30 branch comes before 40. Backward
            // is only checked pairwise, since more than one reverse order is valid.
            Assert.Equal(new IOperationTask[] { op10, op20, op30, op40 }, forward);
            Assert.Equal(4, backward.Count);
            Assert.True(backward.IndexOf(op30) < backward.IndexOf(op20));
            Assert.True(backward.IndexOf(op20) < backward.IndexOf(op10));
            Assert.True(backward.IndexOf(op40) < backward.IndexOf(op10));
        }

        [Fact]
        public void CycleBetweenOperationsIsReportedWithTheOperationsOnIt()
        {
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            var op30 = Orders.Operation(mor, 30, op20);
            IPathRetriver retriver = new PathRetriver();

            // A chain without a cycle must give an empty list, not null.
            Assert.Empty(retriver.FindCyclesInMOR(mor));

            // Making op30 a predecessor of op20 closes the loop 20→30→20. op10 stays outside it,
            // so only OP20 and OP30 are asserted in the report.
            op20.Predacessors.Add(op30);
            var cycles = retriver.FindCyclesInMOR(mor);

            Assert.Single(cycles);
            Assert.Contains("OP20", cycles[0]);
            Assert.Contains("OP30", cycles[0]);
        }

        [Fact]
        public void ChangedOperationBringsItsPredecessorsAndSuccessorsIntoTheRecalculation()
        {
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            var op30 = Orders.Operation(mor, 30, op20);
            var other = Orders.Operation(mor, 50);

            bool hadLocked;
            // Changing op20 pulls in its predecessor op10 and its successor op30, but not op50,
            // which has no link to them.
            var path = new PathRetriver().GetPathToCalculate(mor, op20, true, new SchedulingContainer(), out hadLocked);

            Assert.False(hadLocked);
            Assert.Equal(new IOperationTask[] { op10, op20, op30 }, path);
            Assert.DoesNotContain(other, path);
        }

        [Fact]
        public void OperationOfALaterOrderFollowsTheLastOperationsOfTheOrderBeforeIt()
        {
            var m1 = Orders.Order(1);
            var op10 = Orders.Operation(m1, 10);
            var op20 = Orders.Operation(m1, 20, op10);
            var m2 = Orders.Order(2);
            var op30 = Orders.Operation(m2, 30);
            // Both sides of the order link are set by hand. m2's predecessor is what brings op10
            // and op20 into the path ahead of op30.
            m1.Sucessors.Add(m2);
            m2.Predacessor.Add(m1);

            bool hadLocked;
            var path = new PathRetriver().GetPathToCalculate(m2, op30, true, new SchedulingContainer(), out hadLocked);

            Assert.Equal(new IOperationTask[] { op10, op20, op30 }, path);
        }

        [Fact]
        public void LockedPredecessorIsLeftOutAndReported()
        {
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            // A locked operation is left out of the path and only reported through hadLocked.
            op10.Locked = true;

            bool hadLocked;
            var path = new PathRetriver().GetPathToCalculate(mor, op20, true, new SchedulingContainer(), out hadLocked);

            Assert.True(hadLocked);
            Assert.DoesNotContain(op10, path);
        }

        [Fact]
        public void LockedOperationTwoStepsBackIsReported()
        {
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            var op30 = Orders.Operation(mor, 30, op20);
            // The lock is found even when it is not a direct predecessor of the changed operation.
            op10.Locked = true;

            bool hadLocked;
            var path = new PathRetriver().GetPathToCalculate(mor, op30, true, new SchedulingContainer(), out hadLocked);

            Assert.True(hadLocked);
            Assert.DoesNotContain(op10, path);
        }

        [Fact]
        public void LockedSuccessorIsReported()
        {
            // 10 -> 20 -> 30 -> 40 with 40 locked; 20 changes.
            var mor = Orders.Order(1);
            var op10 = Orders.Operation(mor, 10);
            var op20 = Orders.Operation(mor, 20, op10);
            var op30 = Orders.Operation(mor, 30, op20);
            var op40 = Orders.Operation(mor, 40, op30);
            op40.Locked = true;
            // The same check runs on the plain order and on its entity. Both overloads must report
            // the lock; the entity's operation is found through its Data.
            var entity = new ManufacturingOrderEntity(mor, new SchedulingContainer(true), true);

            bool hadLocked, entityHadLocked;
            new PathRetriver().GetPathToCalculate(mor, op20, true, new SchedulingContainer(), out hadLocked);
            new PathRetriver().GetPathToCalculate(entity, entity.Operations.First(p => p.Data == op20), true, out entityHadLocked);

            Assert.True(hadLocked);
            Assert.True(entityHadLocked);
        }

        [Fact]
        public void RelatedOrdersAreGroupedAndLevelledFromTheLastOne()
        {
            // Order 1 feeds order 2, which feeds order 3; order 4 stands alone.
            var m1 = Orders.Order(1);
            var m2 = Orders.Order(2);
            var m3 = Orders.Order(3);
            var m4 = Orders.Order(4);
            // The 9→1 relation names an order not in the list and must be ignored.
            var relations = new List<Tuple<int, int>> { Tuple.Create(1, 2), Tuple.Create(2, 3), Tuple.Create(9, 1) };

            var groups = new PathRetriver().GetListOfMorsConsideringAdvancedRelations(
                new List<IManufacturingOrderTask> { m1, m2, m3, m4 }, relations);

            // Levels count from the end of the chain: order 3 is 1 and each feeder is one more,
            // while the lone order 4 is also 1. The relations also fill Sucessors, so m1 gets only
            // m2.
            Assert.Equal(2, groups.Count);
            var chain = groups.Single(g => g.Contains(m3));
            Assert.Equal(new IManufacturingOrderTask[] { m1, m2, m3 }, chain);
            Assert.Equal(new[] { 3, 2, 1, 1 }, new[] { m1.Level, m2.Level, m3.Level, m4.Level });
            Assert.Equal(new IManufacturingOrderTask[] { m2 }, m1.Sucessors);
        }

        [Fact]
        public void OrderReachedByALongerRouteGetsTheHigherLevel()
        {
            // Order 1 feeds orders 2 and 3, and order 2 feeds order 3.
            var m1 = Orders.Order(1);
            var m2 = Orders.Order(2);
            var m3 = Orders.Order(3);
            // The direct 1→3 relation comes first and alone would give order 1 level 2. The longer
            // route 1→2→3 must raise it to 3.
            var relations = new List<Tuple<int, int>> { Tuple.Create(1, 3), Tuple.Create(1, 2), Tuple.Create(2, 3) };

            new PathRetriver().GetListOfMorsConsideringAdvancedRelations(
                new List<IManufacturingOrderTask> { m1, m2, m3 }, relations);

            Assert.Equal(new[] { 3, 2, 1 }, new[] { m1.Level, m2.Level, m3.Level });
        }
    }
}
