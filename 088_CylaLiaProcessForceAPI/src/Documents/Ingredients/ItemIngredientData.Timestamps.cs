/*
 * Holds three timestamp values of an ingredient record and notifies listeners when one changes.
 * Each setter stores a new value only when it differs from the current one, then invokes a shared
 * handler delegate if RaiseEvents is true. Callers subscribe through the matching Changed event,
 * whose accessors add to and remove from the same delegate the setter invokes.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class ItemIngredientData : UDOBean, IItemIngredientData
    {
        /// <summary>
        /// The accessors forward to the delegate that the CreateDate setter calls, so subscribing
        /// here is how a caller hears of CreateDate changes.
        /// </summary>
        public event EventHandler CreateDateChanged
        {
            add
            {
                DocEntryUpdatedHandler += value;
            }
            remove
            {
                DocEntryUpdatedHandler -= value;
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

                // Assigning an equal value returns early, so repeat assignments raise nothing; the
                // null check skips the call when nothing is subscribed, and RaiseEvents false lets
                // values change silently.
                if (_createDate != value)
                {
                    _createDate = value;
                    if ((DocEntryUpdatedHandler != null) && (this.RaiseEvents))
                    {
                        DocEntryUpdatedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add
            {
                LogInstUpdatedHandler += value;
            }
            remove
            {
                LogInstUpdatedHandler -= value;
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

                // Same guard as CreateDate: only a differing value is stored and announced.
                if (_createTime != value)
                {
                    _createTime = value;
                    if ((LogInstUpdatedHandler != null) && (this.RaiseEvents))
                    {
                        LogInstUpdatedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add
            {
                UserSignUpdatedHandler += value;
            }
            remove
            {
                UserSignUpdatedHandler -= value;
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

                // Unchanged values fire no event.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if ((UserSignUpdatedHandler != null) && (this.RaiseEvents))
                    {
                        UserSignUpdatedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }

    }
}
