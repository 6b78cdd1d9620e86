using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Settings;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{

    /// <summary>
    /// Standard Resource Tasks
    /// </summary>
    public class StandardResourceTask : StandardTaskSettings, IResourceTask
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Impl.StandardResourceTask));

        /// <summary>
        /// New tasks start Idle with a default information object bound to this task.
        /// </summary>
        public StandardResourceTask(BaseTask parent)
            : base(parent)
        {
            _status = TaskStatus.Idle;
            Information = new DefaultTaksInformation(this);

        }


        /// <summary>
        /// Hols Information about Operation, Resource and Item of the task
        /// </summary>
        public ITaskInformations Information { get; set; }

     

        /// <summary>
        /// Default Status of the this tasks
        /// </summary>
        TaskStatus _status;

        /// <summary>
        /// Gets Or Sets the StarusTasl
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// Already processed Quantity
        /// </summary>
        public double AlreadyWorkedQuantity { get; set; }
       

        /// <summary>
        /// Resource Line in the Task of the upper Level OR BaseResource
        /// </summary>
        public int BaseResourceLine { get; set; }
        #region Times


        /// <summary>
        /// Reassigns the values ​​set RunTme Stock, Queue, Setup, Rates
        /// </summary>
        public override void AssignValues()
        {
           
            this.ResourceCode = string.Empty;
            // new Guid() is Guid.Empty, not a fresh identifier.
            this.MachineID = new Guid();
            this.HasCycles = false;
            // Cycle capacity resets to 1, while the times, quantity and resource count reset to 0.
            this.CycleCapacity = 1;
            this.RunTime = 0;
            this.SetupTime = 0;
            this.StockTime = 0;
            this.QueueTime = 0;
            this.Quantity = 0;
            this.NrOfResources = 0;
        }

        /// <summary>
        /// Assigns a value of ITimes parameter
        /// </summary>
        /// <param name="times">Times to assign</param>
        public void AssignValues(ITimes times)
        {
            this.Quantity = times.Quantity;
            this.RunTime = times.RunTime;
            this.SetupTime = times.SetupTime;
            this.StockTime = times.StockTime;
            this.QueueTime = times.QueueTime;
            this.RunRate = times.RunRate;
            this.SetupRate = times.SetupRate;
            this.StockRate = times.StockRate;
            this.QueueRate = times.QueueRate;
            this.NrOfResources = times.NrOfResources;
        }
       
        /// <summary>
        /// Assigns a value of ITimesExt parameter
        /// </summary>
        public void AssignValues(ITimesBase times)
        {
            this.Quantity = times.Quantity;
            this.RunTime = times.RunTime;
            this.SetupTime = times.SetupTime;
            this.StockTime = times.StockTime;
            this.QueueTime = times.QueueTime;
            this.RunRate = times.RunRate;
            this.SetupRate = times.SetupRate;
            this.StockRate = times.StockRate;
            this.QueueRate = times.QueueRate;
            this.NrOfResources = times.NrOfResources;
        }

        /// <summary>
        /// Assigns a value of ITaskSettings
        /// </summary>
        public void AssignValues(ITaskSettings settings)
        {
           
            this.ResourceCode = settings.ResourceCode;
            this.MachineID = settings.MachineID;
            this.HasCycles = settings.HasCycles;
            this.CycleCapacity = settings.CycleCapacity;
            this.RunTime = settings.RunTime;
            this.SetupTime = settings.SetupTime;
            this.StockTime = settings.StockTime;
            this.QueueTime = settings.QueueTime;
            this.Quantity = settings.Quantity;
            this.RunRate = settings.RunRate;
            this.StockRate = settings.StockRate;
            this.QueueRate = settings.QueueRate;
            this.SetupRate = settings.SetupRate;
            this.NrOfResources = settings.NrOfResources;
        }

        /// <summary>
        /// Clones Stanard Resoource Task 
        /// </summary>
        /// <returns>Cloned task with ID , stat and time set to default</returns>
        public new object Clone()
        {
            // Base clone is taken with false; the remaining values are then copied across
            // explicitly.
            StandardResourceTask ret = (StandardResourceTask)base.Clone(false);
            ret.AssignValues((ITimes)this);  
            ret.ResourceCode = this.ResourceCode;
            ret.MachineID = this.MachineID;
            ret.HasCycles = this.HasCycles;
            ret.CycleCapacity = this.CycleCapacity;
            // Start and Finish are reset to tick 0 and a new ID is issued, so the clone is
            // unscheduled but keeps DocEntry, DocNumber, state and parent.
            ret.Finish = new DateTime(0);
            ret.ID = Guid.NewGuid();
            ret.Quantity = this.Quantity;
            ret.NrOfResources = this.NrOfResources;
            ret.Parent = this.Parent;
            ret.TaskState = this.TaskState;
            ret.DocEntry = this.DocEntry;
            ret.DocNumber = this.DocNumber;
            ret.Start = new DateTime(0);
            return ret;
        }

        /// <summary>
        /// Recursion flag for the current AssignEffort call; it is restored on exit so nested calls
        /// do not leak their setting.
        /// </summary>
        private bool _recursiveCalc;

        /// <summary>
        ///  Recalucaltes Efforts in Resource task, Dates, Operation and MO
        /// </summary>
        /// <param name="recrusive">Forces to recrusyvely Recalulate efforts in Operation and MO</param>
        /// <param name="recalculate">Forces to Recalculate Dates in Resource Task, Operation Taks and MO</param>
        public new void AssignEffort(bool recrusive, bool recalculate)
        {
            bool oldRecrusive = _recursiveCalc;
            _recursiveCalc = recrusive;
            // Base efforts are assigned without recalculation; dates are recalculated afterwards
            // in UpdateTimes using the caller's flag.
            base.AssignEffort(_recursiveCalc, false);
            UpdateTimes(recrusive,recalculate);
            _recursiveCalc = oldRecrusive;
        }
        #endregion
    }


}
