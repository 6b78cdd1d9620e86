/*
 * Gives Nutrient three date and time properties, each paired with a change event whose handlers
 * are kept in a private delegate field. Each setter stores a new value only when it differs from
 * the current one. It then invokes that property's delegate if it has subscribers and RaiseEvents
 * is true, so assigning an equal value raises nothing.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    /// <summary>
    /// Class contains Nutrient properties which are described in PROCESS Force Server UDO Class
    /// </summary>
    internal partial class Nutrient : UDOBean, INutrient
    {
        /// <summary>
        /// Each delegate holds the subscribers for one event: the first for CreateDateChanged, the
        /// next for CreateTimeChanged, the last for UpdateDateChanged.
        /// </summary>
        private EventHandler SpareHandler7;
        private EventHandler SpareHandler8;
        private EventHandler SpareHandler9;
        public event EventHandler CreateDateChanged
        {
            add { SpareHandler7 += value; }
            remove { SpareHandler7 -= value; }
        }

        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                if (this._createDate != value)
                {
                    this._createDate = value;
                    // The null check skips invocation when no handler is attached. With
                    // RaiseEvents false the value still changes, just without notification.
                    if (SpareHandler7 != null && RaiseEvents)
                        SpareHandler7(this, new EventArgs());
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { SpareHandler8 += value; }
            remove { SpareHandler8 -= value; }
        }

        /// <summary>
        /// CreateTime is marked with TimeType although it is typed DateTime like the two date
        /// properties.
        /// </summary>
        [TimeType]
        public DateTime CreateTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                if (this._createTime != value)
                {
                    this._createTime = value;
                    if (SpareHandler8 != null && RaiseEvents)
                        SpareHandler8(this, new EventArgs());
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { SpareHandler9 += value; }
            remove { SpareHandler9 -= value; }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (this._updateDate != value)
                {
                    this._updateDate = value;
                    if (SpareHandler9 != null && RaiseEvents)
                        SpareHandler9(this, new EventArgs());
                }
            }
        }
    }
}
