using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.Actions;
using CylaLia.ProcessForce.Scheduling.Actions.Impl;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Entities;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    public class RescheduleTests
    {
        /// <summary>
        /// Builds one task of the given quantity on operation 10, marks part of it as worked, and
        /// returns that task as wrapped by ManufacturingOrderEntity.
        /// </summary>
        private static ITaskEntity PartlyWorkedTask(double quantity, double worked)
        {
            var mor = Orders.Order(1);
            var op = Orders.Operation(mor, 10);
            Orders.ResourceTask(op, quantity).AlreadyWorkedQuantity = worked;
            return new ManufacturingOrderEntity(mor, new SchedulingContainer()).Operations[0].Tasks[0];
        }

        /// <summary>
        /// Setup on rescheduling is off, so the new task's effort holds run time only.
        /// </summary>
        private static Dictionary<string, object> Input(object baseTask) => new Dictionary<string, object>
        {
            { RescheduleTask.BASETASK, baseTask },
            { RescheduleTask.SETTINGS, new SchedulingSetup { AddSetupOnRescheduling = false } },
        };

        [Fact]
        public void RemainingQuantityMovesToANewOpenTaskOnTheSameOperation()
        {
            var baseTask = PartlyWorkedTask(100, 30);
            var action = new RescheduleTask();

            action.Action(Input(baseTask));

            // The base task keeps the 30 worked and becomes historical. The remaining 70 go to a
            // new opened task on the same operation.
            var newTask = ((List<IResourceTask>)action.Parameters[RescheduleTask.OUTPUT_ENTITIES]).Single();
            Assert.Equal(TaskStatus.Historical, baseTask.Data.Status);
            Assert.Equal(30, baseTask.Data.Quantity);
            Assert.Equal(70, newTask.Quantity);
            Assert.Equal(TaskStatus.Opened, newTask.Status);
            Assert.Equal(TaskState.New, newTask.TaskState);
            // 70 pieces at 60 s each; no setup, queue or stock for the remainder.
            Assert.Equal(TimeSpan.FromMinutes(70), newTask.RunEffort);
            Assert.Equal(TimeSpan.Zero, newTask.SetupEffort);
            Assert.Equal(TimeSpan.Zero, newTask.QueueEffort);
            Assert.Equal(2, baseTask.Operation.Tasks.Count);
            // The worked quantity at the time of the split is handed back as a double.
            Assert.Equal(30.0, action.Parameters[RescheduleTask.ORIGINALWORKEDQUANTITY]);
        }

        [Fact]
        public void FullyWorkedTaskOnlyBecomesHistory()
        {
            // With nothing left to work, no task is added, and the list of new tasks is empty
            // rather than null.
            var baseTask = PartlyWorkedTask(100, 100);
            var action = new RescheduleTask();

            action.Action(Input(baseTask));

            Assert.Empty((List<IResourceTask>)action.Parameters[RescheduleTask.OUTPUT_ENTITIES]);
            Assert.Equal(TaskStatus.Historical, baseTask.Data.Status);
            Assert.Single(baseTask.Operation.Tasks);
        }

        [Fact]
        public void FailedRescheduleThrowsAndKeepsTheBaseQuantity()
        {
            var baseTask = PartlyWorkedTask(100, 30);
            var input = Input(baseTask);
            // Null settings make the action throw. The base quantity must still read 100
            // afterwards, not the worked 30.
            input[RescheduleTask.SETTINGS] = null;

            Assert.ThrowsAny<Exception>(() => new RescheduleTask().Action(input));
            Assert.Equal(100, baseTask.Data.Quantity);
        }

        [Fact]
        public void MissingOrWrongBaseTaskIsRejected()
        {
            Assert.Throws<ParametersNotValidException>(() => new RescheduleTask().Action(new Dictionary<string, object>()));
            // Both a missing key and a value that is not a task entity raise
            // ParametersNotValidException.
            Assert.Throws<ParametersNotValidException>(() => new RescheduleTask().Action(Input("not a task")));
        }
    }
}
