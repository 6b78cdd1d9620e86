/*
 * Holds a batch template's creation date, creation time and update date as three change-notifying
 * properties, each paired with a custom event. Each setter stores the new value. Only when the
 * value actually differs and RaiseEvents is true does it invoke the delegate field that its
 * event's add and remove accessors maintain, so setting RaiseEvents to false lets the values
 * change without notifying subscribers.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    internal partial class BatchTemplate : UDOBean, IBatchTemplate
    {

        /// <summary>
        /// Subscribers are kept in the classificationChangedHandlers field, which is the delegate
        /// the CreateDate setter invokes.
        /// </summary>
        public event EventHandler CreateDateChanged
        {
            add
            {
                classificationChangedHandlers += value;
            }
            remove
            {
                classificationChangedHandlers -= value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                // Assigning an equal value, such as the same date twice, neither stores nor raises
                // anything.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips the call when nobody has subscribed, where invoking the
                    // delegate would throw NullReferenceException.
                    if (classificationChangedHandlers != null && RaiseEvents)
                    {
                        classificationChangedHandlers(this, new EventArgs());
                    }
                }
            }
        }
        public event EventHandler CreateTimeChanged
        {
            add
            {
                createTimeHandlers += value;
            }
            remove
            {
                createTimeHandlers -= value;
            }
        }
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                // Same compare-then-notify rule as CreateDate, using createTimeHandlers.
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeHandlers != null && RaiseEvents)
                    {
                        createTimeHandlers(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in itemCodeChangedHandlers, which is the delegate the UpdateDate
        /// setter invokes.
        /// </summary>
        public event EventHandler UpdateDateChanged
        {
            add
            {
                itemCodeChangedHandlers += value;
            }
            remove
            {
                itemCodeChangedHandlers -= value;
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (itemCodeChangedHandlers != null && RaiseEvents)
                    {
                        itemCodeChangedHandlers(this, new EventArgs());
                    }
                }
            }
        }
    }
}
