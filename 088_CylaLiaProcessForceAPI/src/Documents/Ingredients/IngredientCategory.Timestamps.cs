/*
 * Holds a category's creation date, creation time and update date, each with its own change event.
 * Every setter stores a value only when it differs from the current one. It then notifies that
 * property's subscribers if any exist and RaiseEvents is true. Subscriptions go into private
 * delegate fields through custom add and remove accessors.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientCategory : UDOBean, IIngredientCategory
    {
        /// <summary>
        /// Combined subscriber lists, one per event, which stay null while nothing is subscribed.
        /// </summary>
        private EventHandler createDateHandlers;
        private EventHandler createTimeHandlers;
        private EventHandler updateDateHandlers;
        public event EventHandler CreateDateChanged
        {
            add { createDateHandlers += value; }
            remove { createDateHandlers -= value; }
        }
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning an equal DateTime does nothing, so setting the same date twice raises
                // the event once.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The field is already updated, so handlers read the new value; with
                    // RaiseEvents false the value changes silently.
                    if (createDateHandlers != null && RaiseEvents == true)
                        createDateHandlers(this, EventArgs.Empty);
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
                    if (createTimeHandlers != null && RaiseEvents == true)
                        createTimeHandlers(this, EventArgs.Empty);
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
                    if (updateDateHandlers != null && RaiseEvents == true)
                        updateDateHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
