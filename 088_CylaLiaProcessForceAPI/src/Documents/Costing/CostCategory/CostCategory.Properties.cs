/*
 * Exposes a cost category's creation and update timestamps as properties, each paired with a
 * change event. Each setter stores the new value and notifies subscribers only when the value
 * actually differs and the RaiseEvents flag is on.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;

using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    internal partial class CostCategory:CylaLia.ProcessForce.API.Core.UDOBean, ICostCategory
    {
        public event System.EventHandler CreateDateChanged;
        public System.DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                // Assigning an equal DateTime leaves the field untouched and raises no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    // The null check skips the call when nobody subscribed. With RaiseEvents false
                    // the value still changes, but no notification goes out.
                    if (CreateDateChanged != null && RaiseEvents)
                    {
                        CreateDateChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        public event System.EventHandler CreateTimeChanged;
        /// <summary>
        /// CreateDate and CreateTime are both DateTime, and this attribute is what marks CreateTime
        /// apart from the date property.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public System.DateTime CreateTime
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
                    if (CreateTimeChanged != null && RaiseEvents)
                    {
                        CreateTimeChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        public event System.EventHandler UpdateDateChanged;
        public System.DateTime UpdateDate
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
                    if (UpdateDateChanged != null && RaiseEvents)
                    {
                        UpdateDateChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }

}
