/*
 * Holds three DateTime values, each with a change event that subscribers can attach to. Each
 * setter stores a value only when it differs from the current one. It then invokes that property's
 * delegate, but only if a handler is attached and RaiseEvents is true. The events use explicit
 * add/remove accessors over private delegate fields.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// Subscriber lists for the three events; each stays null until a handler is added, which
        /// is why the setters test for null.
        /// </summary>
        private EventHandler changeHandler7;
        private EventHandler changeHandler8;
        private EventHandler changeHandler9;
        #region UDO Properties

        #region CreateDate

        public event EventHandler CreateDateChanged
        {
            add { changeHandler7 += value; }
            remove { changeHandler7 -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Assigning an equal value skips both the store and the event, so repeated
                // assignments notify nothing.
                if (_createDate != value)
                {
                    _createDate = value;
                    // With RaiseEvents false the value still changes, but no handler is called.
                    if (changeHandler7 != null && RaiseEvents) changeHandler7(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region CreateTime

        public event EventHandler CreateTimeChanged
        {
            add { changeHandler8 += value; }
            remove { changeHandler8 -= value; }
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
                    if (changeHandler8 != null && RaiseEvents) changeHandler8(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region UpdateDate

        public event EventHandler UpdateDateChanged
        {
            add { changeHandler9 += value; }
            remove { changeHandler9 -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // Same pattern as CreateDate: compare, store, then notify only when subscribed
                    // and enabled.
                    if (changeHandler9 != null && RaiseEvents) changeHandler9(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #endregion
    }

}
