using CylaLia.ProcessForce.Scheduling.Common.Locker;
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using CylaLia.ProcessForce.Scheduling.Task.Impl;
using CylaLia.ProcessForce.Scheduling.Calculations;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{

    /// <summary>
    /// Operation
    /// </summary>
    internal class OperationEntity : BaseEntity, IOperationEntity
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Entities.OperationEntity));

        public OperationEntity(IOperationTask BaseData, IManufacturingEntity parentMo, bool isDefault, ISchedulingContainer parent)
        {
            if (BaseData != null)
                this.BaseData = BaseData;
            else if (isDefault && BaseData == null)
                this.BaseData = new StandardOperationTask((IManufacturingOrderTask)parent, null);
            else
                this.BaseData = null;

            this.Parent = parentMo;
            this.Container = parent;
            _tasks = new List<ITaskEntity>();

        }

        #region IOperationEntity implementation

        /// <summary>
        /// Retruns Manufacturing order or routing
        /// </summary>
        virtual public IManufacturingEntity Parent { get; set; }

        /// <summary>
        /// <see cref="IOperationEntity.Data"/>
        /// </summary>
        public IOperationTask Data => BaseData as IOperationTask;
        

        private System.Collections.Generic.List<ITaskEntity> _tasks;

        /// <summary>
        /// <see cref="IOperationEntity.Tasks"/>
        /// </summary>
        public System.Collections.Generic.List<ITaskEntity> Tasks { get { return _tasks; } set { _tasks = value; } }

        /// <summary>
        /// <see cref="IOperationEntity.Sucessors"/>
        /// </summary>
        public IRelation Sucessors {
            // Delegates to the parent order, so Parent must be set before this is read.
            get {
                return Parent.Successors;
            }
        }

        /// <summary>
        /// <see cref="IOperationEntity.Predacessors"/>
        /// </summary>
        
        public IRelation Predacessors {
            get {
                return Parent.Predacessors;
            }
        }

        private Relation _localPredacessors = null;

        /// <summary>
        /// Predcessors local inn MO
        /// </summary>
        [IgnoreLock()]
        virtual public Relation LocalPredacessors {
            // Rebuilt from the order's predecessors whenever the cache is null or empty; Add calls
            // RefreshPredacessors on this entity, which nulls the cache while the list is being
            // filled, and the final assignment restores it.
            get {
                Relation localPredacessors = _localPredacessors;
                if (localPredacessors == null)
                    localPredacessors = new Relation(this);

                if(localPredacessors.Count==0)
                    Predacessors.Predacessors.ToList().ForEach(v => localPredacessors.Add(v));

                _localPredacessors = localPredacessors;
                return _localPredacessors;
            }
            private set { _localPredacessors = value; }
        }

        /// <summary>
        /// Resfresh Operation Predacessors 
        /// </summary>
        public void RefreshPredacessors() {
            // Drops the cache; the next read of LocalPredacessors rebuilds it.
            _localPredacessors = null;
        }

        /// <summary>
        /// Resfresh Operation Predacessors from MO Predacessors
        /// </summary>
        public void RefreshPredacessorsFromOtherMors()
        {
            if(_localPredacessors!=null)
              _localPredacessors = null;
        }

        private Relation _localSuccessors = null;

        /// <summary>
        /// Successors local inn MO
        /// </summary>
        [IgnoreLock()]
        virtual public Relation LocalSuccessors {
            get {
                if (_localSuccessors == null)
                    _localSuccessors = new Relation(this);

                // Filling through Add also refreshes the predecessors, not the successors, so this
                // cache survives.
                if (_localSuccessors.Count == 0)
                    Sucessors.Predacessors.ToList().ForEach(v => _localSuccessors.Add(v));

                return _localSuccessors;
            }
            private set { _localSuccessors = value; }
        }

        /// <summary>
        /// Resfresh Operation Sucessors 
        /// </summary>
        public void RefreshSucessors()
        {
            _localSuccessors = null;
        }

        /// <summary>
        /// Resfresh Operation Sucessors from MO Sucessors
        /// </summary>
        public void RefreshSucessorsFromOtherMors()
        {
            if (_localSuccessors != null)
                _localSuccessors = null;
        }

        public void RegisterTask(ITaskEntity task) {
            _tasks.Add(task);
        }

        #endregion

        #region ITime

        /// <summary>
        /// <see cref="IBaseEntity.Start"/>
        /// </summary>
        override public DateTime Start
        {
            get
            {
                if (Data != null)
                    return Data.Start;

                // Unlike BaseEntity, missing data reads as DateTime.MinValue.
                return System.DateTime.MinValue;
            }

            set
            {
                if (Data != null)
                    Data.Start = value;
            }
        }
        /// <summary>
        /// <see cref="IBaseEntity.End"/>
        /// </summary>
        override public DateTime End
        {
            get
            {
                if (Data != null)
                    return Data.Finish;

                return System.DateTime.MinValue;
            }
          
            set
            {
                if (Data != null)
                    Data.Finish = value;
            }
        }

        #endregion
    }
}
