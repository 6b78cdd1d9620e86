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
    abstract internal class BaseEntity : Task.Notifier.Notifier, IBaseEntity
    {
        /// <summary>
        /// Base for scheduling entities; the times fall back to defaults when no data object is
        /// attached.
        /// </summary>
        private PostSharp.Patterns.Diagnostics.LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Entities.BaseEntity));

        private System.Collections.Generic.List<IBaseEntity> _childs;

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
            set { _childs = value; }
        }
    
        /// <summary>
        /// <see cref="IBaseEntity.Container"/>
        /// </summary>
        public ISchedulingContainer Container
        {
            get;set;
        }

        /// <summary>
        /// A null data object means the entity is not loaded.
        /// </summary>
        private IBaseTask _baseData;

        /// <summary>
        /// <see cref="IBaseEntity.BaseData"/>
        /// </summary>
        [IgnoreLock(), CylaLia.ProcessForce.Scheduling.Common.Property.MarkAsChangedProperty("start", 
            new string[] {"AbsoluteTime" })]        
        virtual public IBaseTask BaseData  { get { return _baseData; } set { _baseData = value; } }

        /// <summary>
        /// <see cref="IBaseEntity.IsLoaded"/>
        /// </summary>
        [IgnoreLock()]
        virtual public bool IsLoaded { get { return _baseData != null; } }

        public bool Visited { get; set; }

        virtual public DateTime Start {
            get {

                if (BaseData != null)
                    return BaseData.Start;

                // Without data, Start and End read as 1 January 1970 and writes are ignored.
                return new DateTime(1970, 1, 1);
            }
            set {
                if(BaseData!=null)
                    BaseData.Start = value;
            }

        }

        virtual public DateTime End
        {
            get
            {
                if (BaseData != null)
                    return BaseData.Finish;

                return new DateTime(1970, 1, 1);
            }

            set
            {
                if (BaseData != null)
                    BaseData.Finish = value;
            }
        }

        #region ITime implementation

        /// <summary>
        /// Return Absolute amount of time between Start and End time
        /// </summary>
        [CylaLia.ProcessForce.Scheduling.Common.Property.MarkAsChangedProperty("End")]
        virtual public TimeSpan AbsoluteTime {
            get {
                if (IsLoaded)
                    return End.Subtract(Start);
                else
                    return new TimeSpan(0);
            }
        }

        #endregion

        /// <summary>
        /// Copy basic parameteres from This entity to Base Entity Data
        /// </summary>
        virtual public void CopyToData() { }

        /// <summary>
        /// Copy basic parameteres from the Base Entity Data to this entity
        /// </summary>
        virtual public void CopyFromData() { }

    }


}
