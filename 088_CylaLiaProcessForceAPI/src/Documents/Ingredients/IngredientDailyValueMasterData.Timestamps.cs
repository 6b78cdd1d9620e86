/*
 * Stores a record's creation date, creation time and update date as DateTime properties, each
 * paired with a change event. A setter stores a new value and notifies that event's subscribers
 * only when the value differs from the current one and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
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
                // Equal assignments are ignored, so setting the same value twice raises nothing;
                // with RaiseEvents false the value still changes, silently.
                if (_createDate != value)
                {
                    _createDate = value;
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
            // UpdateDateChanged subscribers are kept in extraEventHandler9, which the UpdateDate
            // setter invokes, so both must keep using the same field.
            add { extraEventHandler9 += value; }
            remove { extraEventHandler9 -= value; }
        }
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    // Assigned before notifying, so handlers that read UpdateDate see the new
                    // value.
                    _updateDate = value;
                    if (extraEventHandler9 != null && RaiseEvents)
                        extraEventHandler9(this, EventArgs.Empty);
                }
            }
        }
    }
}
