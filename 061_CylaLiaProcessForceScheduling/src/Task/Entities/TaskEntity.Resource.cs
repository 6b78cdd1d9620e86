/*
 * Adds to TaskEntity a logging source and the two resource links required by ITaskEntity: the
 * single resource it refers to and the manager for multiple resources.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Resources;
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    /// <summary>
    /// Base Entity for Gantt Task
    /// </summary>
    internal partial class TaskEntity : BaseEntity, ITaskEntity
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Entities.TaskEntity));

        #region ITaskEntity implementation

        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IResourceBase Resource { get; set; }
        /// <summary>
        /// @see ITaskEntity        
        /// </summary>
        public IMultiResourceManger MultiResourceManager { get; set; }
        #endregion
    }


}
