/*
 * Holds the state shared by every scheduling entity: its task data, start and end times, loaded
 * and visited flags, and the container it belongs to. Each notifying setter asks the Notifier's
 * Changing whether to go ahead and which value to store, then reports the old and new values
 * through Changed. The constructor sets the change options, stores the data, runs the derived
 * Initialize, and only then registers the entity in the container's AllEntities.
 */
using CylaLia.ProcessForce.Scheduling.Task.Entities;
using PostSharp.Patterns.Diagnostics;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    [global::PostSharp.Patterns.Diagnostics.Log]
    abstract partial class BaseEntity : Notifier.Notifier, IBaseEntity
    {
        public abstract void Initialize();

        public bool Initialized { get; set; }

        /// <summary>
        /// Length of the entity in time. For example, Start 10:00 and End 12:30 give 2:30, and the
        /// result is negative when End is before Start.
        /// </summary>
        public TimeSpan AbsoluteTime
        {
            get { return End - Start; }
        }

        private IBaseTask _BaseData;

        public IBaseTask BaseData
        {
            get { return _BaseData; }
            set
            {
                dynamic newValue;
                // The field receives newValue as returned by Changing, not value itself. When
                // Changing returns false, the field keeps its old value and Changed is not raised.
                if (this.Changing("BaseData", _BaseData, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _BaseData;
                    _BaseData = newValue;
                    this.Changed("BaseData", oldValue, newValue, CurrentChangeOptions);
                }
            }
        }

        private System.DateTime _End;

        public System.DateTime End
        {
            get { return _End; }
            set
            {
                dynamic newValue;
                if (this.Changing("End", _End, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _End;
                    _End = newValue;
                    this.Changed("End", oldValue, newValue, CurrentChangeOptions);
                }
            }
        }

        private bool _IsLoaded;

        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set
            {
                dynamic newValue;
                if (this.Changing("IsLoaded", _IsLoaded, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _IsLoaded;
                    _IsLoaded = newValue;
                    this.Changed("IsLoaded", oldValue, newValue, CurrentChangeOptions);
                }
            }
        }

        private System.DateTime _Start;

        public System.DateTime Start
        {
            get { return _Start; }
            set
            {
                dynamic newValue;
                if (this.Changing("Start", _Start, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _Start;
                    _Start = newValue;
                    this.Changed("Start", oldValue, newValue, CurrentChangeOptions);
                }
            }
        }

        private bool _Visited;

        public bool Visited
        {
            get { return _Visited; }
            set
            {
                dynamic newValue;
                if (this.Changing("Visited", _Visited, value, out newValue, CurrentChangeOptions))
                {
                    dynamic oldValue = _Visited;
                    _Visited = newValue;
                    this.Changed("Visited", oldValue, newValue, CurrentChangeOptions);
                }
            }
        }

        public ISchedulingContainer Container { get; set; }

        public BaseEntity(IBaseTask _exchangeData, ISchedulingContainer container)
        {
            Container = container;
            // This must come before the BaseData assignment, because that setter passes
            // CurrentChangeOptions to Changing and Changed.
            CurrentChangeOptions = Notifier.ChangeOprions.None;
            BaseData = _exchangeData;
            // Runs before any derived constructor body, so overrides see only what was set here
            // and in field initializers.
            Initialize();
            // The container must be non-null. Registration comes after Initialize, so an exception
            // from Initialize leaves the entity out of AllEntities.
            Container.AllEntities.Add(this);
        }

        /// <summary>
        /// Does nothing here, and derived classes may override it.
        /// </summary>
        public virtual void CopyToData()
        {
        }
        
        public virtual void CopyFromData()
        {
        }
    }
}
