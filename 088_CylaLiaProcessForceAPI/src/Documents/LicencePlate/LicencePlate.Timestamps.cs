/*
 * Holds the creation date, creation time and update date of a licence plate document, each stored
 * in its own backing field. Every setter raises its matching change event through a delegate that
 * the add and remove accessors maintain.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    partial class LicencePlate : UDOBean, ILicencePlate
    {
        #region BaseDocument
        public event EventHandler CreateDateChanged { add { createDateChangedHandler += value; } remove { createDateChangedHandler -= value; } }
        /// <summary>
        /// The value is stored only when it differs, and the event fires only when a handler exists
        /// and RaiseEvents is true. A false RaiseEvents still updates the field silently.
        /// </summary>
        public DateTime CreateDate { get { return _createDate; } set { if (_createDate != value) { _createDate = value; if (createDateChangedHandler != null && RaiseEvents) createDateChangedHandler(this, EventArgs.Empty); } } }
        public event EventHandler CreateTimeChanged { add { createTimeChangedHandler += value; } remove { createTimeChangedHandler -= value; } }
        [TimeType]
        public DateTime CreateTime { get { return _createTime; } set { if (_createTime != value) { _createTime = value; if (createTimeChangedHandler != null && RaiseEvents) createTimeChangedHandler(this, EventArgs.Empty); } } }
        public event EventHandler UpdateDateChanged { add { updateDateChangedHandler += value; } remove { updateDateChangedHandler -= value; } }
        /// <summary>
        /// Same pattern for the update date: reassigning an equal value neither stores nor
        /// notifies.
        /// </summary>
        public DateTime UpdateDate { get { return _updateDate; } set { if (_updateDate != value) { _updateDate = value; if (updateDateChangedHandler != null && RaiseEvents) updateDateChangedHandler(this, EventArgs.Empty); } } }
        #endregion BaseDocument
    }
}
