using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Resources;
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;
using System.Linq;
using CylaLia.ProcessForce.Scheduling.Calculations;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    /// <summary>
    /// Base Entity for Gantt Task
    /// </summary>
    internal class TaskEntity : BaseEntity, ITaskEntity
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Entities.TaskEntity));

        /// <summary>
        /// Constructor for the GtantTAskEntity
        /// </summary>
        /// <param name="BaseData">Data of the Gantt Task</param>
        /// <param name="operation">Operationent of the </param>
        public TaskEntity(IResourceTask BaseData, IOperationEntity operation, bool isDefault, ISchedulingContainer parent){

            if (BaseData != null)
                this.BaseData = BaseData;
            else if (isDefault && BaseData == null)
                this.BaseData = new Impl.StandardResourceTask(null);
            else
                this.BaseData = null;

            this.Operation = operation;
            if (operation != null)
                operation.RegisterTask(this);
            this.Container = parent;
        }
        #region ITaskEntity implementation

        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IOperationEntity Operation { get; set; }
        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IResourceBase Resource { get; set; }
        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IMultiResourceManger MultiResourceManager { get; set; }
        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IResourceTask Data  => BaseData as IResourceTask;

        /// <summary>
        /// Moves the task from its current operation to the given one; the argument must not be
        /// null.
        /// </summary>
        public void RegisterInOperation(IOperationEntity parentOperation)
        {
            if (Operation != null)
                Operation.Tasks = Operation.Tasks.Where(v => v != this).ToList();

            Operation = parentOperation;
            Operation.Tasks.Add(this);
        }
        #endregion
    }


}
