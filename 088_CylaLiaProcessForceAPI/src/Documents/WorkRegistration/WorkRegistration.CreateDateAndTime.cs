/*
 * Holds the creation date, creation time and update date of a work registration, each stored in a
 * backing field and paired with a change event. Each setter stores a new value and notifies
 * subscribers only when the value differs from the stored one and RaiseEvents is true. Assigning
 * an equal value, or assigning while RaiseEvents is false, changes state without notification.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{

    internal partial class WorkRegistration : UDOBean, IWorkRegistration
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
                // Comparing first stops an assignment of an equal value from firing the event.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips invocation when nobody has subscribed.
                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler.Invoke(this, System.EventArgs.Empty);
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
                        createTimeChangedHandler.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { quantityChangedHandler += value; }
            remove { quantityChangedHandler -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                // The field is updated even when events are suppressed, so RaiseEvents affects
                // only notification.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (quantityChangedHandler != null && RaiseEvents)
                        quantityChangedHandler.Invoke(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
