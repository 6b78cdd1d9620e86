/*
 * Holds the creation date, creation time and update date of an ingredient master data record, each
 * raising its own change event. Every setter stores the new value only when it differs from the
 * current one, then notifies subscribers if any are attached and RaiseEvents is true. Each event's
 * custom add/remove accessors write to the same handler field its setter invokes.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
        /// <summary>
        /// Subscriptions are kept in createDateChangedHandler, the field the CreateDate setter
        /// invokes.
        /// </summary>
        public event EventHandler CreateDateChanged
        {
            add
            {
                createDateChangedHandler += value;
            }

            remove
            {
                createDateChangedHandler -= value;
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
                // Assigning an equal value does nothing, so setting the same date again raises no
                // event.
                if (_createDate != value)
                {
                    _createDate = value;
                    // With no subscribers the handler is null, and with RaiseEvents false the
                    // value still changes but nobody is notified.
                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler(this, new EventArgs());
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add
            {
                createTimeChangedHandler += value;
            }

            remove
            {
                createTimeChangedHandler -= value;
            }
        }

        /// <summary>
        /// The TimeType attribute sets CreateTime apart from the plain DateTime of CreateDate.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime
        {

            get
            {
                return _createTime;
            }

            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeChangedHandler != null && RaiseEvents)
                        createTimeChangedHandler(this, new EventArgs());
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add
            {
                // UpdateDateChanged subscribers are stored in reservedEventHandler9, the field the
                // UpdateDate setter raises.
                reservedEventHandler9 += value;
            }

            remove
            {
                reservedEventHandler9 -= value;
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
                    // Same rule as the other setters: the event fires only after a real change
                    // while RaiseEvents is true.
                    if (reservedEventHandler9 != null && RaiseEvents)
                        reservedEventHandler9(this, new EventArgs());
                }
            }
        }
    }
}
