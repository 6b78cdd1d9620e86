/*
 * Holds an allergen's creation date, creation time and update date, each with an event that
 * reports changes. Every setter stores a new value only when it differs from the current one. It
 * then calls that property's handlers if any are attached and RaiseEvents is true, so with
 * RaiseEvents false the value still changes without notice.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;
using System.Runtime.CompilerServices;
using DateTime = System.DateTime;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Allergen : CylaLia.ProcessForce.API.Core.UDOBean, CylaLia.ProcessForce.API.Documents.Ingredients.IAllergen
    {
        /// <summary>
        /// Stores the delegates added through UpdateDateChanged; UpdateDate's setter invokes them.
        /// </summary>
        private EventHandler unusedHandler9;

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
                // Assigning an equal value returns here, so re-setting the same date raises
                // nothing.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips the call when nobody has subscribed.
                    if (createDateHandlers != null && RaiseEvents)
                        createDateHandlers(this, System.EventArgs.Empty);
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
                    if (createTimeHandlers != null && RaiseEvents)
                        createTimeHandlers(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { unusedHandler9 += value; }
            remove { unusedHandler9 -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    // The handlers called here are those registered via UpdateDateChanged.
                    if (unusedHandler9 != null && RaiseEvents)
                        unusedHandler9(this, System.EventArgs.Empty);
                }
            }
        }

    }
}
