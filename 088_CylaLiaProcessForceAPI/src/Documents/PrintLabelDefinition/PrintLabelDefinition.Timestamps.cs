/*
 * Stores a label definition's creation date, creation time and update date, each with its own
 * change event. A setter saves a new value only when it differs from the current one, then
 * notifies that property's subscribers if RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    internal partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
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
                // Assigning an equal value does nothing, so writing the same timestamp again
                // raises no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    // When RaiseEvents is false the value is still stored but nobody is notified;
                    // the null check skips the call when there are no subscribers.
                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            // CreateTimeChanged subscribers are kept in changeHandler1, which the CreateTime
            // setter invokes.
            add { changeHandler1 += value; }
            remove { changeHandler1 -= value; }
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
                    if (changeHandler1 != null && RaiseEvents)
                        changeHandler1(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            // UpdateDateChanged subscribers are kept in changeHandler2, which the UpdateDate
            // setter invokes.
            add { changeHandler2 += value; }
            remove { changeHandler2 -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value; if (changeHandler2 != null && RaiseEvents)
                        changeHandler2(this, EventArgs.Empty);
                }
            }
        }
    }
}
