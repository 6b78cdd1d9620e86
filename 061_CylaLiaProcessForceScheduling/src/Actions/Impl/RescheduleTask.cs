/*
 * Splits a partly worked task: the base task keeps only its worked quantity and turns Historical,
 * and if work remains, an opened clone with the rest gets recalculated times and is returned in
 * Parameters under Output. Before changing the task, Action stores the original worked quantity,
 * base time marks and the base task in Parameters. Undo is unsupported.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Entities;
using CylaLia.ProcessForce.Scheduling.TimeCalculation;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Actions.Impl
{
    [Log("extreeme", AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    partial class RescheduleTask : BaseAction
    {
        public static string BASETASK = "baseTask";
        internal static string ORIGINALWORKEDQUANTITY = "BaseOriginalWorkedQty";
        internal static string BASEDATESMARK = "BasedateMarks";
        internal static string OUTPUT_ENTITIES = "Output";
        internal static string SETTINGS = "Settings";

        internal static string THEREISTIMEBOOKINGDIFFERENTTHANRUNTIME =
            "ThereIsTimeBookingDifferentThanRuntTime";

        public RescheduleTask()
        {
            this.ActionName = "Reschedule Task";
            this.Parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Parameters.Add throws on a key that already exists, so each instance can run Action only
        /// once; the output list is added before the base task is validated.
        /// </summary>
        public override void Action(Dictionary<string, object> inputParameters)
        {
            List<IResourceTask> newTasks = new List<IResourceTask>();
            Parameters.Add(OUTPUT_ENTITIES, newTasks);
            ITaskEntity baseTask = null;
            baseTask = ParseInputParameter(inputParameters);
            // A missing key throws KeyNotFoundException, while a wrong type gives null, which
            // fails only when remaining work causes the settings to be read.
            ISchuedulingSettings settings =
                inputParameters[SETTINGS] as ISchuedulingSettings;
            double originalWorked = baseTask.Data.AlreadyWorkedQuantity;
            this.Parameters.Add(ORIGINALWORKEDQUANTITY, originalWorked);
            // preserve datemark
            this.Parameters.Add(BASEDATESMARK,
                new BaseTimes((ITimes)baseTask.Data));
            this.Parameters.Add(BASETASK, baseTask);
            double originalQuantity = baseTask.Data.Quantity;
            try
            {
                // Example: Quantity 10 and AlreadyWorkedQuantity 4 give remaining 6; the base task
                // is cut to 4 and marked Historical, and a new task of 6 is created. If worked is
                // 10 or more, no task is added and Output stays empty.
                double remainingQuantity = baseTask.Data.Quantity - originalWorked;
                baseTask.Data.Status = TaskStatus.Historical;
                baseTask.Data.Quantity = originalWorked;
                if (remainingQuantity > 0)
                {
                    IResourceTask newTask =
                        baseTask.Data.Clone() as IResourceTask;
                    newTask.Quantity = remainingQuantity;
                    newTask.TaskState = TaskState.New;
                    newTask.Status = TaskStatus.Opened;
                    ITaskEntity taskEntity =
                        new TaskEntity(newTask, new SchedulingContainer(true));
                    taskEntity.RegisterInOperation(baseTask.Operation);
                    //recalc
                    var tt =
                        TimeCalculationManager.Calculate(newTask, null);
                    // Setup is kept only when the settings allow it; queue and stock effort are
                    // cleared either way.
                    if (!settings.AddSetupOnRescheduling)
                    {
                        tt.SetupEffort = TimeSpan.Zero;
                        newTask.SetupTime = 0;
                    }
                    tt.QueueEffort = TimeSpan.Zero;
                    tt.StockEffort = TimeSpan.Zero;
                    ITimesBase offsetableTask = (ITimesBase)taskEntity;
                    // Sets the recalculated times on the entity before CopyToData, so that step
                    // sees them.
                    BaseTimes.CopyBaseTimes(tt, ref offsetableTask);
                    // This is here one time just to "denormalize"
                    taskEntity.CopyToData();

                    newTasks.Add(taskEntity.Data);
                }
            }
            catch
            {
                baseTask.Data.Quantity = originalQuantity;
                baseTask.Data.Status = TaskStatus.PartialyBooked;
                throw;
            }
        }

        public override void Undo(object parameter)
        {
            throw new NotSupportedException();
        }

        private ITaskEntity ParseInputParameter(
            Dictionary<string, object> inputParameters)
        {
            // A missing key, or a value that is null or not an ITaskEntity, raises
            // ParametersNotValidException before any task data changes.
            if (!inputParameters.ContainsKey(BASETASK))
            {
                throw new ParametersNotValidException(
                    "Required parameter - baseTask");
            }

            ITaskEntity baseTask = inputParameters[BASETASK] as ITaskEntity;
            if (baseTask == null)
            {
                throw new ParametersNotValidException(
                    "Parameter cannotbe null!!");
            }

            return baseTask;
        }
    }
}
