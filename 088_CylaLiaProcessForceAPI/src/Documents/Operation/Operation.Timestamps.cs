/*
 * Holds the operation's creation date, creation time and update date as properties that raise a
 * matching change event. An event fires only when the stored value actually changes and
 * RaiseEvents is true. Handlers are kept in explicit delegate fields through custom add and remove
 * accessors.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class Operation : UDOBean, IUIOperation
    {
        public event EventHandler CreateDateChanged
        {
            add { createDateChangedHandler += value; }
            remove { createDateChangedHandler -= value; }
        }
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning an equal value does nothing, so listeners are not notified for
                // redundant writes.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips the call when no handler is subscribed; with
                    // RaiseEvents false the new value is still stored but the change goes
                    // unannounced.
                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreateTimeChanged
        {
            add { createTimeChangedHandler += value; }
            remove { createTimeChangedHandler -= value; }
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
                    if (createTimeChangedHandler != null && RaiseEvents)
                        createTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdateDateChanged
        {
            add { updateDateChangedHandler += value; }
            remove { updateDateChangedHandler -= value; }
        }
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // The same gate applies here, so setting UpdateDate while RaiseEvents is false
                    // leaves subscribers unaware of the new timestamp.
                    if (updateDateChangedHandler != null && RaiseEvents)
                        updateDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
