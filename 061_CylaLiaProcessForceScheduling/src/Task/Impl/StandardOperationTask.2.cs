using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{

    /// <summary>
    /// Operation data whose relation type is always CLOSE and whose TextInfo is always empty.
    /// </summary>
    public class StandardOperationTask : BaseTask, IOperationTask
    {
        IManufacturingOrderTask _mot = null;
        /// <summary>
        /// Cached result of CanMove; it is computed once and never reset, so predecessor state
        /// changes made later are not seen.
        /// </summary>
        bool? _canMove = null;
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Task.Impl.StandardOperationTask));


        public StandardOperationTask(IManufacturingOrderTask mor, BaseTask parent)
            : base(parent)
        {
            Predacessors = new List<IOperationTask>();
            Childs = new List<IResourceTask>();
            // The manufacturing order is fixed here; the ManufacturingOrder setter is private.
            _mot = mor;
        }

        /// <summary>
        /// Manufacturing order
        /// </summary>
        public IManufacturingOrderTask ManufacturingOrder
        {
            get
            {
                return _mot;
            }
            private set { _mot = value; }
        }

        /// <summary>
        /// Predcessor operations
        /// </summary>
        public List<IOperationTask> Predacessors { get; set; }

        public string TextInfo => string.Empty;

        /// <summary>
        /// Relatyion type between Operation and the predcessor
        /// </summary>
        public RelationType RelationType => RelationType.CLOSE;

        /// <summary>
        /// All resources assigned to this operation
        /// </summary>
        public List<IResourceTask> Childs { get ; set ; }

        /// <summary>
        /// Checks of the operatio has all predcessors operations
        /// </summary>
        public bool CanMove()
        {

            if (!this._canMove.HasValue)
            {
                // Movable only when no predecessor is in Plan, Unknown or Closed state; an empty
                // predecessor list gives true.
                this._canMove = this.Predacessors.Count(v => v.TaskState == TaskState.Plan ||
                                                              v.TaskState == TaskState.Unknown ||
                                                              v.TaskState == TaskState.Closed) == 0;
            }

            return _canMove.Value;
        }
    }



}
