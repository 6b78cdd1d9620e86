/*
 * Keeps three timestamp values, each a DateTime with its own change event. Each setter stores a
 * new value only when it differs from the current one, then invokes that property's handler
 * delegate if one is subscribed and the shared RaiseEvents flag is set. The event accessors add
 * and remove handlers on the same delegate fields the setters invoke.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {
        public event EventHandler CreateDateChanged
        {
            add => aggu += value;
            remove => aggu -= value;
        }

        public DateTime CreateDate
        {
            get => _createDate;
            set
            {
                // Assigning an equal value does nothing, so setting the same date again raises no
                // event.
                if (_createDate != value)
                {
                    _createDate = value;

                    // With RaiseEvents false the value still changes, but subscribers are not
                    // notified.
                    if (aggu != null && RaiseEvents)
                        aggu(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add => approvedHandler += value;
            remove => approvedHandler -= value;
        }

        [TimeType]
        public DateTime CreateTime
        {
            get => _createTime;
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;

                    // Handlers attached through CreateTimeChanged are the ones invoked here,
                    // through approvedHandler.
                    if (approvedHandler != null && RaiseEvents)
                        approvedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add => rejectedHandler += value;
            remove => rejectedHandler -= value;
        }

        public DateTime UpdateDate
        {
            get => _updateDate;
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;

                    if (rejectedHandler != null && RaiseEvents)
                        rejectedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
