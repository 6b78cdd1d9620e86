/*
 * Holds one operation's scheduling data: its resource child tasks, its predecessor operations,
 * start and finish times, and links to a manufacturing order and a parent task. The constructor
 * begins with empty lists, unlocked, in the Original state. CanMove depends only on Locked. Clean
 * can recurse through predecessors before releasing this task's predecessor list.
 */
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{
    internal partial class StandardOperationTask : IOperationTask, IBaseTask
    {
        public StandardOperationTask()
        {
            // Both lists start empty rather than null, so items can be added at once.
            Childs = new List<IResourceTask>();
            Predacessors = new List<IOperationTask>();
            Locked = false;
            TaskState = TaskState.Original;
        }

        public List<IResourceTask> Childs { get; set; }
        public int DocEntry { get; set; }
        public int DocNumber { get; set; }
        public DateTime Finish { get; set; }
        public IManufacturingOrderTask ManufacturingOrder { get; set; }
        public IBaseTask Parent { get; set; }
        public List<IOperationTask> Predacessors { get; set; }
        public RelationType RelationType { get; set; }
        public DateTime Start { get; set; }
        public string TextInfo { get; set; }

        public bool Locked { get; set; }
        public TaskState TaskState { get; set; }


        /// <summary>
        /// TaskState is not consulted; only the lock decides whether the task can move.
        /// </summary>
        public bool CanMove() => !Locked;

        public bool Clean(bool recurrentlyAll = false)
        {
            var retValue = false;

            try
            {
                if (recurrentlyAll)
                {
                    // Each predecessor is cleaned first, so the whole chain is cleaned depth first
                    // before this task drops its own list.
                    foreach (var op in Predacessors)
                        ((IBaseTask)op).Clean(recurrentlyAll);
                }

                // Only predecessors are released; Childs, Parent and ManufacturingOrder stay set.
                // Once this is null, a later Clean(true) throws in the loop and returns false.
                Predacessors = null;

                retValue = true;
            }
            catch
            {
                // Any exception, including one raised by a predecessor's Clean, is swallowed and
                // reported as false.
                retValue = false;
            }

            return retValue;
        }
    }
}
