/*
 * Exposes the item text's creation date, creation time and update date as properties that notify
 * subscribers when they change. Each setter stores a new value only when it differs from the
 * current one. It then raises the matching event, but only if a handler is attached and
 * RaiseEvents is true. UpdateDateChanged keeps its subscribers in EventHandlerSlot09.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
    partial class ItemText : UDOBean, IItemText
    {
        public event EventHandler CreateDateChanged
        {
            add { CreateDateChangedHandler += value; }
            remove { CreateDateChangedHandler -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning an equal value does nothing, so no event fires for an unchanged date.
                if (_createDate != value)
                {
                    _createDate = value;
                    // Copying the delegate to a local first means that if a handler is removed
                    // between the null check and the call, a null delegate is never invoked.
                    var onCreateDateChanged = CreateDateChangedHandler;
                    // When RaiseEvents is false the field still changes, but subscribers are not
                    // told.
                    if (onCreateDateChanged != null && RaiseEvents)
                        onCreateDateChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { CreateTimeChangedHandler += value; }
            remove { CreateTimeChangedHandler -= value; }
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
                    var onCreateTimeChanged = CreateTimeChangedHandler;
                    if (onCreateTimeChanged != null && RaiseEvents)
                        onCreateTimeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            // Subscriptions go to EventHandlerSlot09, the same field that the UpdateDate setter
            // invokes.
            add { EventHandlerSlot09 += value; }
            remove { EventHandlerSlot09 -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    var onUpdateDateChanged = EventHandlerSlot09;
                    if (onUpdateDateChanged != null && RaiseEvents)
                        onUpdateDateChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
