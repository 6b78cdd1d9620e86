/*
 * Starts the abstract BaseEntity shared by the Gantt entities, giving it a logging source and a
 * list of child entities.
 */
using CylaLia.ProcessForce.Scheduling.Common.Locker;
using PostSharp.Aspects;
using System;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{

    /// <summary>
    /// Common Abstract Class for all Gantt entities.
    /// </summary>
    abstract internal partial class BaseEntity : Task.Notifier.Notifier, IBaseEntity
    {
        private PostSharp.Patterns.Diagnostics.LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Entities.BaseEntity));

        private System.Collections.Generic.List<IBaseEntity> _childs;

        /// <summary>
        /// Creates the child list up front, so Childs on a new entity returns an empty list rather
        /// than null.
        /// </summary>
        public BaseEntity()
        {
            _childs = new System.Collections.Generic.List<IBaseEntity>();
        }

        /// <summary>
        /// Returns List of Childens of this Entity
        /// </summary>
        [CylaLia.ProcessForce.Scheduling.Common.Locker.IgnoreLock()]
        virtual public System.Collections.Generic.List<IBaseEntity> Childs
        {
            get { return _childs; }
            // Replaces the list with no null check, so assigning null makes Childs return null
            // afterwards.
            set { _childs = value; }
        }
    }


}
