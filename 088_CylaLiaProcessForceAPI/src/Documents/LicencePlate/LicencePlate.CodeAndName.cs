/*
 * Part of a partial class whose properties notify listeners of changes. Each settable property
 * stores a new value only when it differs from the current one. It then raises its own change
 * event, but only if RaiseEvents is true. U_LplCode is read-only and is recomputed from Code on
 * every read.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.Core.DI.Attributes;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return this._updateTime;
            }
            set
            {
                // Assigning the current value again does nothing, so listeners see only real
                // changes.
                if (this._updateTime != value)
                {
                    this._updateTime = value;
                    // Copying the delegate into a local means an unsubscribe between the null
                    // check and the call cannot leave the call on null.
                    var handlers = this.updateTimeChangedHandler;
                    // When RaiseEvents is not true, the new value is still stored but no listener
                    // hears of it.
                    if (handlers != null && this.RaiseEvents == true)
                    {
                        handlers(this, EventArgs.Empty);
                    }

                }
            }
        }
        public event EventHandler UpdateTimeChanged
        {
            add { this.updateTimeChangedHandler += value; }
            remove { this.updateTimeChangedHandler -= value; }
        }

        public string DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                // String != compares text, so equal text raises nothing, while null versus empty
                // counts as a change.
                if (this._dataSource != value)
                {
                    this._dataSource = value;
                    var handlers = this.dataSourceChangedHandler;
                    if (handlers != null && this.RaiseEvents == true)
                    {
                        handlers(this, EventArgs.Empty);
                    }

                }
            }
        }
        public event EventHandler DataSourceChanged
        {
            add { this.dataSourceChangedHandler += value; }
            remove { this.dataSourceChangedHandler -= value; }
        }

        /// <summary>
        /// There is no setter and no change event here; the value simply follows Code each time it
        /// is read.
        /// </summary>
        public string U_LplCode
        {
            // Yields the last eight characters of Code, e.g. "PLATE-0012345678" gives "12345678";
            // a null or empty Code gives an empty string. A Code shorter than eight characters
            // is returned whole.
            get { return string.IsNullOrEmpty(this.Code) ? string.Empty : new string((new string((this.Code).Reverse().ToArray())).Substring(0, Math.Min(8, this.Code.Length)).Reverse().ToArray()); }
        }

        public string U_Name
        {
            get
            {
                return this._u_Name;
            }
            set
            {
                if (this._u_Name != value)
                {
                    this._u_Name = value;
                    // This delegate field is the same one that U_NameChanged adds to and removes
                    // from below, so the two must stay paired.
                    var handlers = this.reservedChangeHandler1;
                    if (handlers != null && this.RaiseEvents == true)
                    {
                        handlers(this, EventArgs.Empty);
                    }

                }
            }
        }
        public event EventHandler U_NameChanged
        {
            add { this.reservedChangeHandler1 += value; }
            remove { this.reservedChangeHandler1 -= value; }
        }
    }
}
