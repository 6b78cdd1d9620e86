using CylaLia.ProcessForce.Scheduling.Exceptions;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{
    /// <summary>
    /// Strandard Implementation of MotTask
    /// </summary>
    public class StandardManufacturingOrder : BaseTask, IManufacturingOrderTask
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Task.Impl.StandardManufacturingOrder));

        /// <summary>
        /// Defaults are priority 1 and level 0, with empty predecessor, successor and operation
        /// lists.
        /// </summary>
        public StandardManufacturingOrder(BaseTask parent) : base(parent) {
          
            _priority = 1;
            _level = 0;
            Predacessor = new List<IManufacturingOrderTask>();
            Sucessors = new List<IManufacturingOrderTask>();
            Operations = new List<IOperationTask>();
            
        }

        int _priority;
        int _level;

        /// <summary>
        /// Production Order Priority
        /// </summary>
        public int Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                _priority = value;
            }
        }

        /// <summary>
        /// Production Order Level , GETS Or STS
        /// </summary>
        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        /// <summary>
        /// Collection of Mos that are predacessor
        /// </summary>
        public List<IManufacturingOrderTask> Predacessor { get; set; }

        /// <summary>
        /// Collection of Mos that are sucessors
        /// </summary>
        public List<IManufacturingOrderTask> Sucessors { get; set; }

        /// <summary>
        /// collection of Mos Operations
        /// </summary>
        public List<IOperationTask> Operations { get; set; }
    }

  
}
