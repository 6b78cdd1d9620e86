/*
 * Exposes an item phrase's creation and update timestamps as properties that notify on change:
 * each setter stores a differing value and then invokes its handler list, unless no handlers exist
 * or RaiseEvents is false.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    internal partial class ItemPhrase : UDOBean, IItemPhrase
    {
        public event EventHandler CreateDateChanged
        {
            // The explicit accessors combine subscribers into a backing delegate field, which the
            // setter below invokes directly.
            add { createDateHandlers += value; }
            remove { createDateHandlers -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning an equal value returns without notifying, so setting the same date
                // again raises nothing.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The field is written before the call, so a handler reading CreateDate sees
                    // the new value; with RaiseEvents false the value still changes, silently.
                    if ((createDateHandlers != null) && (RaiseEvents)) createDateHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { createTimeHandlers += value; }
            remove { createTimeHandlers -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if ((createTimeHandlers != null) && (RaiseEvents)) createTimeHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { updateDateHandlers += value; }
            remove { updateDateHandlers -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // Same store-then-notify order and RaiseEvents check as the creation setters
                    // above.
                    if ((updateDateHandlers != null) && (RaiseEvents)) updateDateHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
